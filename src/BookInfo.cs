/*
 * Plain serializable record holding a book's name, two sprites and a status flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BookInfo
{
     public string bookName;
     public Sprite bookImage;
     public Sprite bookStatusSign;
     public Boolean bookStatus;

}
