/*
 * Loads five sound effects from content into slots named by their index, then plays one on request
 * by that index.
 */
using Microsoft.Xna.Framework.Audio;

namespace BelroBex
{
    public static class AudioManager
    {
        private static SoundEffect[] SoundEffects = new SoundEffect[9];
        public static void Load()
        {
            foreach (int i in new int[] { 2, 3, 5, 7, 8 })
            {
                // For example, index 5 loads the asset Sound\SE5.
                SoundEffects[i] = Globals.game.Content.Load<SoundEffect>("Sound\\SE" + i);
            }
        }
        public static void PlaySE(int number)
        {
            SoundEffects[number].Play();
        }
    }
}
