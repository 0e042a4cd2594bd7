/*
 * An activity labelled Menu that only calls the base OnCreate and sets no layout.
 */
namespace NorraNix
{
    #region Using Directives
    using Android.App;
    using Android.OS;
   
    #endregion

    [Activity(Label = "Menu")]
    public class ActMain_Menu : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
