/*
 * Builds a microphone demo UI at Start: it finds the object named Canvas, looks up four buttons
 * and a log text among its children by name, and wires each button's click to one action method.
 * The record event handlers append messages to that log text, so they depend on Start having run.
 * An AudioSource is taken from this same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using FrostweepGames.UniversalMicrophoneLibrary;
using System;

namespace FrostweepGames.UniversalMicrophoneLibrary.Examples
{
    public class Example : MonoBehaviour
    {
        private AudioSource _audioSource;
        private AudioClip _bufferedAudioClip;

        private Button _startRecordButton;
        private Button _stopRecordButton;
        private Button _playRecordedAudioButton;
        private Button _initModuleButton;
        private Text _logText;

        private GameObject _canvas;

        void Start()
        {
            _audioSource = GetComponent<AudioSource>();

            // GameObject.Find returns null when no active object has this name, and the lookups
            // below would then throw.
            _canvas = GameObject.Find("Canvas");

            // Transform.Find matches direct children only, so each control must sit right under
            // Canvas with this exact name.
            _startRecordButton = _canvas.transform.Find("Button_StartRecord").GetComponent<Button>();
            _stopRecordButton = _canvas.transform.Find("Button_StopRecord").GetComponent<Button>();
            _playRecordedAudioButton = _canvas.transform.Find("Button_PlayAudio").GetComponent<Button>();
            _initModuleButton = _canvas.transform.Find("Button_Init").GetComponent<Button>();

            _logText = _canvas.transform.Find("Text_Log").GetComponent<Text>();


            _startRecordButton.onClick.AddListener(StartRecord);
            _stopRecordButton.onClick.AddListener(StopRecord);
            _playRecordedAudioButton.onClick.AddListener(PlayRecordedAudio);
            _initModuleButton.onClick.AddListener(InitModule);
        }

        void OnDestroy()
        {
        }

        private void RecordFailedEventHandler(string value)
        {
            _logText.text += "\nRecordFailedEventHandler !!!" + value;
        }

        private void RecordSuccessEventHandler()
        {
            _logText.text += "\nRecordSuccessEventHandler !!!";
        }

        private void RecordInfoEventHandler(string value)
        {
            // Uses Environment.NewLine and adds no marker text, unlike the other handlers.
            _logText.text += Environment.NewLine + value;
        }

        private void RecordFinishedEventHandler()
        {
            _logText.text += "\nRecordFinishedEventHandler !!!";
        }

        #region actions

        private void InitModule()
        {
           
        }

        private void StartRecord()
        {
        }

        private void StopRecord()
        {
        }

        private void Reset()
        {
            
        }

        private void PlayRecordedAudio()
        {

        }
        #endregion
    }
}
