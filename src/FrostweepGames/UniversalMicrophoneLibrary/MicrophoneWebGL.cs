/*
 * Declares MicrophoneWebGL in the library namespace; it holds no members.
 */
using UnityEngine;

namespace FrostweepGames.UniversalMicrophoneLibrary
{
    public class MicrophoneWebGL
    {
    }
}
