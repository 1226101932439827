// Stand-in for FMOD for Unity (FMODUnity), which no registry serves: not its code. No sound banks
// are here: each event played is written to the player's log.
using UnityEngine;

namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static void PlayOneShot(string path)
        {
            Debug.Log("FMOD: play " + path);
        }

        /// <summary>Returns once sample loading is done: at once, as nothing loads here.</summary>
        public static void WaitForAllSampleLoading()
        {
        }
    }
}
