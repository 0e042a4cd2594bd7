// Stand-in for Android: Android.Text (input filters and input types of text fields).
namespace Android.Text
{
    public interface IInputFilter
    {
        string Filter(string text);
    }

    public class InputFilterLengthFilter : IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            this.max = max;
        }

        private readonly int max;

        public string Filter(string text)
        {
            return text.Length > max ? text.Substring(0, max) : text;
        }
    }

    public enum InputTypes
    {
        ClassNumber = 2
    }
}
