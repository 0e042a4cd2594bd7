// Stand-in for Android: Android.Net.Uri.
namespace Android.Net
{
    public class Uri
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Accepts null here, unlike Android, which throws.
        /// </summary>
        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}
