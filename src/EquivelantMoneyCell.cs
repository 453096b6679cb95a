/*
 * Shows one money answer as a row of coin images. CreateCell uses the img child as a template: for
 * each coin it sets the coin's placeholder sprite, clones the template into this cell, and starts
 * a download that replaces the clone's sprite. The template is hidden afterwards. When colorTrue
 * is set, the cell is coloured correct or wrong from isTrue.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EquivelantMoneyCell : QACell
{
    public Image img;

    public void CreateCell(MonyCoinAnswer cell, bool colorTrue = false)
    {
        isTrue = cell.isCorrect == 1 ? true : false;
        gameObject.SetActive(true);
        img.gameObject.SetActive(true);

        foreach (MonyCoinObject coin in cell.coins)
        {
            // Setting the sprite before cloning means each clone shows its placeholder until its
            // download finishes.
            img.sprite = coin.img;
            GameObject CoinImage = Instantiate(img.gameObject, transform);
            StartCoroutine(DownloadImg(coin.url, CoinImage.GetComponent<Image>()));
        }
        img.gameObject.SetActive(false);
        if(colorTrue)
        {
            if(isTrue)
            {
                GetComponent<Image>().color = ManagerAnswerButton.CorrectColorAnswer();
            }
            else
            {
                GetComponent<Image>().color = ManagerAnswerButton.WrongColorAnswer();
            }

        }
    }
    /// <summary>
    /// The 1x1 texture is replaced by the image size when the download is loaded into it. The
    /// sprite border is (left, bottom, right, top) = (0, 20% of height, 0, 35% of height); a
    /// 100-pixel-tall image gets a bottom border of 20 and a top border of 35.
    /// </summary>
    public IEnumerator DownloadImg(string url, Image imag)
    {
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);
        yield return www;

        www.LoadImageIntoTexture(texture);

        imag.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f, 1, SpriteMeshType.FullRect, new Vector4(0, texture.height * .2f, 0, texture.height * .35f));
    }
}
