/*
 * Captures the whole screen into an RGB texture. On Android only, it encodes the texture as PNG
 * and then base64, and hands it with a title and message to a static Java method. The texture is
 * destroyed afterwards on every platform.
 */
using UnityEngine;
using System;

public class Share : MonoBehaviour
{
    public const string TITLE = "Title";
    public const string MESSAGE = "Message";
    public void PostScreenshot(string title, string message)
    {
        int width = Screen.width;
        int height = Screen.height;
        Texture2D screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        screenshot.Apply();
        if (Application.platform == RuntimePlatform.Android)
        {
            ShareImage(title, message, screenshot);
        }
        Destroy(screenshot);
    }


    public void ShareImage(string title, string text, Texture2D image)
    {
        byte[] png = image.EncodeToPNG();
        string base64 = Convert.ToBase64String(png);
        // The Java class is looked up by the app's bundle identifier, and the using block disposes
        // the AndroidJavaClass after the call.
        AndroidJavaClass share = new AndroidJavaClass(Application.bundleIdentifier);
        using (share)
        {
            // The array goes as the one argument of shareImage(String[]), not spread into three.
            share.CallStatic("shareImage", new object[] { new string[] { title, text, base64 } });
        }
    }
}
