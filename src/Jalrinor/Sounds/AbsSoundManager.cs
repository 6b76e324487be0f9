using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;

namespace Jalrinor.Sounds
{
    /// <summary>
    /// Plays sounds by name. Each name gets its own AudioSource on a child object, made the first
    /// time the name is used with the clip loaded from Resources "Sounds/" + name; Loop and WarmUp
    /// make it ahead of time. The AudioSource overloads do the playing, so a subclass can filter
    /// them.
    /// </summary>
    public abstract class AbsSoundManager<T> : SingletonScript<T> where T : AbsSoundManager<T>
    {
        private readonly Dictionary<string, AudioSource> audioSources = new Dictionary<string, AudioSource>();

        private readonly HashSet<AudioSource> effects = new HashSet<AudioSource>();

        private readonly HashSet<AudioSource> musics = new HashSet<AudioSource>();

        /// <summary>
        /// An effect already playing starts again only with restart.
        /// </summary>
        public virtual void PlayEffect(AudioSource audioSource, bool restart = false)
        {
            effects.Add(audioSource);
            if (restart || !audioSource.isPlaying)
            {
                audioSource.Play();
            }
        }

        /// <summary>
        /// Plays the effect from position.
        /// </summary>
        public virtual void PlayEffect(AudioSource audioSource, Vector3 position)
        {
            effects.Add(audioSource);
            audioSource.transform.position = position;
            audioSource.Play();
        }

        /// <summary>
        /// Music already playing goes on from where it is.
        /// </summary>
        public virtual void PlayMusic(AudioSource audioSource)
        {
            musics.Add(audioSource);
            if (!audioSource.isPlaying)
            {
                audioSource.Play();
            }
        }

        public void PlayEffect(string name, bool restart = false)
        {
            PlayEffect(GetAudioSource(name), restart);
        }

        public void PlayEffect(string name, Vector3 position)
        {
            PlayEffect(GetAudioSource(name), position);
        }

        public void PlayMusic(string name)
        {
            PlayMusic(GetAudioSource(name));
        }

        public void StopEffect(string name)
        {
            Stop(name);
        }

        public void StopMusic(string name)
        {
            Stop(name);
        }

        public void StopAllEffect()
        {
            foreach (AudioSource audioSource in effects)
            {
                audioSource.Stop();
            }
        }

        public void StopAllMusic()
        {
            foreach (AudioSource audioSource in musics)
            {
                audioSource.Stop();
            }
        }

        public bool IsPlaying(string name)
        {
            AudioSource audioSource;
            return audioSources.TryGetValue(name, out audioSource) && audioSource.isPlaying;
        }

        /// <summary>
        /// The sound of that name plays over and over once started.
        /// </summary>
        public void Loop(string name)
        {
            GetAudioSource(name).loop = true;
        }

        /// <summary>
        /// Loads the clip now, so the first play does not wait for it.
        /// </summary>
        public void WarmUp(string name)
        {
            GetAudioSource(name);
        }

        private void Stop(string name)
        {
            AudioSource audioSource;
            if (audioSources.TryGetValue(name, out audioSource))
            {
                audioSource.Stop();
            }
        }

        private AudioSource GetAudioSource(string name)
        {
            AudioSource audioSource;
            if (!audioSources.TryGetValue(name, out audioSource))
            {
                GameObject go = new GameObject(name);
                go.transform.parent = transform;
                audioSource = go.AddComponent<AudioSource>();
                audioSource.clip = Resources.Load("Sounds/" + name, typeof(AudioClip)) as AudioClip;
                audioSources[name] = audioSource;
            }
            return audioSource;
        }
    }
}
