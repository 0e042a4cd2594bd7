using Android.App;
using Android.OS;

namespace NorraNix
{
    /// <summary>
    /// The training guide: the TrainingGuide layout shows its pages Page_1 to Page_15.
    /// </summary>
    [Activity(Label = "Training Guide")]
    public class ActTraining : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.TrainingGuide);
        }
    }
}
