/*
 * Holds process-wide static values that DTO.getDTO copies into the header of every request.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;


using Android.Preferences;


public class Common
{
    public Common() { }
    /// <summary>
    /// Fixed protocol tag; the other fields start empty.
    /// </summary>
    public static String Version = "AWE_RA_V1";
    public static String VersionNumber = "";
    public static String Username = "";
    public static String SessionKey = "";
}
