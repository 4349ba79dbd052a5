using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Every accessor is keyed by asset name. GetAvailableAssetNames lists the keys this ad
    /// carries, so check a key there before reading text or images or performing a click.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
         string GetTemplateId();
        // Gets an image or array of images mapped to the specified key.
        //
        // Returns a byte array containing the image. To create an image texture from 
        // this byte array, call: Texture2D.LoadImage(image);
        byte[] GetImageByteArray(string key);

        // Gets the list of available assetNames.
        List<string> GetAvailableAssetNames();

        // Gets the text mapped to the specified assetName key.
        string GetText(string key);

        // Performs the click action on the specified assetName key.
        void PerformClick(string assetName);

        // Records an impression triggered event.
        void RecordImpression();

        }
}
