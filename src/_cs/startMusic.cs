/*
 * A part module that toggles looping music, and optionally a looping model animation, from one
 * right-click event. OnLoad prepares the named animation frozen at speed zero. StartMusic then
 * uses the stopped flag (1 idle, 0 playing) to alternate between starting and stopping,
 * relabelling the event each time.
 */
using UnityEngine;

using System.Collections.Generic;

namespace selnovan
{
    public class startMusic : PartModule
    {
        public AnimationState[] animStates;
        [KSPField] public string SoundPath = "";

        [KSPField] public string Animation = "";

        /// <summary>
        /// 1 means idle and 0 means playing; StartMusic reads and flips it on each call.
        /// </summary>
        float stopped = 1f;
        AudioSource sound = new AudioSource();

        public override void OnLoad(ConfigNode node)
        {
            base.Events["StartMusic"].guiName = "play music";
            if (Animation != "")
            {
                animStates = SetUpAnimation(Animation, part);
            }
        }
        /// <summary>
        /// Gathers the clip's state from every Animation component on the part's model that has it,
        /// enabled and blended but with speed 0 so it holds still until StartMusic sets speed to 1;
        /// returns an empty array when none match.
        /// </summary>
        public static AnimationState[] SetUpAnimation(string animationName, Part part)
        {
            List<AnimationState> list = new List<AnimationState>();
            foreach (Animation item in part.FindModelAnimators(animationName))
            {
                AnimationState animationState = item[animationName];
                animationState.speed = 0f;
                animationState.enabled = true;
                animationState.wrapMode = WrapMode.ClampForever;
                item.Blend(animationName);
                list.Add(animationState);

            }
            return list.ToArray();

        }

        [KSPEvent(guiActive = true, guiName = "play music")]

        public void StartMusic()
        {
            // With no sound path it only logs, so the flag and label stay unchanged.
            if (SoundPath == "")
            {
                Debug.Log("不存在!");
                return;
            }
            else
            {
                if (stopped == 1)
                {
                    if (Animation != "")
                    {
                        foreach (AnimationState animState in animStates)
                        {
                            animState.speed = 1f;
                            animState.wrapMode = WrapMode.Loop;
                            animState.enabled = true;
                        }
                    }
                    // Each start attaches an AudioSource to the part's object and loads the clip
                    // through the game database by SoundPath.
                    this.sound = base.gameObject.AddComponent<AudioSource>();
                    this.sound.clip = GameDatabase.Instance.GetAudioClip(this.SoundPath);
                    sound.Play();
                    sound.loop = true;
                    stopped = 0f;
                    Events["StartMusic"].guiName = "stop music";
                }
                else
                {
                    // The flag and label reset even when the sound has already stopped; only the
                    // animation rewind and Stop depend on isPlaying.
                    if (this.sound.isPlaying)
                    {
                        if (Animation != "")
                        {
                            foreach (AnimationState animState in animStates)
                            {
                                // Rewinds to the first frame so the next start plays from the
                                // beginning.
                                animState.normalizedTime = 0f;
                                animState.speed = 0f;
                                animState.enabled = false;
                            }
                        }
                        this.sound.Stop();
                    }
                    stopped = 1f;
                    Events["StartMusic"].guiName = "playOP";
                }
            }
        }
    }
}
