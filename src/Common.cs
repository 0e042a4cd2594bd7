using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Speech;


using Android.Preferences;


/// <summary>
/// Process-wide request header values; every DTO envelope reads these at the moment getDTO is
/// called, so they must be set before building a request.
/// </summary>
public class Common
{
    public Common() { }
    public static String Version = "AWE_RA_V1";
    public static String VersionNumber = "";
    public static String Username = "";
    public static String SessionKey = "";
}
