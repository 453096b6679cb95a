/*
 * Downloads the image at URL when the component starts and shows it in img as a sprite with
 * borders at its ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImportSprite : MonoBehaviour
{
    public Image img;
    public string URL = "https://media.example/images/palm_tree.png";
    public bool isVertical;
    private void Start()
    {
        StartCoroutine(DownloadImg(URL));
    }
    IEnumerator DownloadImg(string url)
    {
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(texture);
        Sprite image;
        // The vertical case keeps the bottom 20% and the top 35% of the height as borders, so a
        // 200-pixel-tall texture gets borders of 40 and 70; otherwise the left and right 35% of
        // the width are kept.
        if (isVertical)
        {
            image = Sprite.Create(texture,
               new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100, 1, SpriteMeshType.Tight, new Vector4(0, texture.height * 0.2f, 0, texture.height * 0.35f));
        }
        else
        {
            image = Sprite.Create(texture,
               new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100, 1, SpriteMeshType.Tight, new Vector4(texture.width * 0.35f, 0, texture.width * 0.35f, 0));
        }
        img.sprite = image;
    }
}
