/*
 * Works as one key of an on-screen keypad that edits the selected input field. The key's
 * GameObject name picks what it does: "C" deletes the last character and "\t" adds a space. Any
 * other name is appended as text if the button is interactable. The static mInputField and
 * mObjectSelected are shared by every key, and SelectKeyBoard changes them when a field is
 * clicked. Appends stop once the text reaches 12 characters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

[RequireComponent(typeof(AudioSource))]
public class KeyBoardFillNumber : MonoBehaviour , IPointerClickHandler
{
    public AudioClip clickAdudio;
    public static  InputField mInputField;
    public static  GameObject mObjectSelected;

    private PracticeEntity mPracticeEntity;
    void Start()
    {
        mPracticeEntity = InformationSubscriber.practiceEntity;

        mObjectSelected = GameObject.FindGameObjectWithTag("InputField");
        // In time-fill questions, the keys named " AM" and " PM" (with a leading space) are
        // enabled when the clock string from TimeFreezFillController contains AM or PM.
        if(mPracticeEntity.question.questionTypeId == (int)QuestionType.TIME_FILL){
            if (TimeFreezFillController.ClockSatatus.Contains("PM") || TimeFreezFillController.ClockSatatus.Contains("AM"))
            {
                if (this.gameObject.name == " AM")
                {
                    this.gameObject.GetComponent<Button>().interactable = true;
                }
                if (this.gameObject.name == " PM")
                {
                    this.gameObject.GetComponent<Button>().interactable = true;
                }

            }
        }


        this.GetComponent<AudioSource>().playOnAwake = false;
        this.GetComponent<AudioSource>().clip = clickAdudio;

        // A NullReferenceException here, such as when no EventSystem is current, is swallowed, and
        // the tag lookup above stays in effect.
        try
        {
            if (EventSystem.current.currentSelectedGameObject != null &&
                EventSystem.current.currentSelectedGameObject.gameObject.tag == "InputField")
            {
                mObjectSelected = EventSystem.current.currentSelectedGameObject;
            }
        }
        catch (NullReferenceException)
        {
        }
    }


    /// <summary>
    /// Is Down Click
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        // If no field has been selected yet, this falls back to the first object tagged
        // InputField.
        if (mObjectSelected == null && mObjectSelected == null)
        {
            mObjectSelected = GameObject.FindGameObjectWithTag("InputField");
        }

        mInputField = mObjectSelected.GetComponent<InputField>();

        if (this.gameObject.name == "C")
        {
            // The length check stops Remove from being called with -1 on empty text.
            if (mInputField.text.Length != 0)
                mInputField.text = mInputField.text.Remove(mInputField.text.Length - 1);
        }
        else if (this.gameObject.name == "\t")
        {
            if (mObjectSelected.GetComponent<InputField>().text.Length < 12)
                mInputField.text = mInputField.text + " ";
        }
        else
        {
            if (this.gameObject.GetComponent<Button>().interactable)
            {
                if (mObjectSelected.GetComponent<InputField>().text.Length < 12)
                    mInputField.text = mInputField.text + this.gameObject.name;
            }
        
        }

        // Checked after the edit, so a key that takes the text to 12 characters makes no click
        // sound. For example, 11 characters plus one digit gives 12 and no sound.
        if (mObjectSelected.GetComponent<InputField>().text.Length < 12)
        {
            this.GetComponent<AudioSource>().Play();
        }

    }

}
