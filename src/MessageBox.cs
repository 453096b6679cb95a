/*
 * Shows one message box through a static instance. The two-argument Show reveals the box with
 * Option1. The three-argument Show reveals Option2 and stores a callback, which Okay runs after it
 * closes the box.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class MessageBox : MonoBehaviour
{

    public GameObject Box, Option1, Option2;
    public Text Title, Message;
    public static System.Action CallBack;
    public static MessageBox instance;
    private void Awake()
    {
        // Only the first copy to wake becomes the instance; later copies leave it unchanged.
        if (instance == null)
            instance = this;
    }
    public void Cancel()
    {
        Option1.SetActive(false);
        Option2.SetActive(false);
        Box.SetActive(false);
    }

    public void Okay()
    {
        // The box is hidden before the stored callback is invoked.
        Cancel();
        CallBack();
    }

    public static void Show(string title, string message)
    {
        instance.Box.transform.parent.gameObject.SetActive(true);
        instance.FillText(title, message);
        instance.Box.SetActive(true);
        instance.Option1.SetActive(true);
    }

    public static void Show(string title, string message, Action callBack)
    {
        instance.Box.transform.parent.gameObject.SetActive(true);
        instance.FillText(title, message);
        instance.Box.SetActive(true);
        instance.Option2.SetActive(true);
        CallBack = callBack;
    }

    public void FillText(string title, string message)
    {
    }
}
