// Stand-in for Android: Android.OS.Bundle (saved state; the stand-in never saves any).
namespace Android.OS
{
    public class Bundle
    {
    }
}
