/*
 * Names the states a WebGL microphone can report or be asked to take.
 */
namespace FrostweepGames.UniversalMicrophoneLibrary.Native.Utilites.WebGL
{
    public class Enumerators
    {
        public enum MicrophoneStateType
        {
            START_RECORD,
            STOP_RECORD,
            MIC_AUTH,
            RESET
        }
    }
}
