/*
 * Keeps a single shared player that queues short effect clips and plays them one after another on
 * one AudioSource, with looping background music on a second source. RegisterMonoBehaviour must
 * run before anything else: it creates both sources under the given behaviour, loads every effect
 * clip into a dictionary keyed by its Resources path and creates the queue. Each play method does
 * nothing while Loom is paused, otherwise appends its clips and starts playSound only if no chain
 * is running. playSound plays the head of the queue, waits the clip's length in a coroutine and
 * calls itself again. stopCount ties each wait to the chain that started it, so stopSound can
 * cancel a pending wait.
 */
using System.Collections.Generic;
using System.Linq;
using com.avalon.constant;
using com.game.utils;
using UnityEngine;

namespace com.avalon.gameRoomScene
{
    public class SoundManager
    {
        /// <summary>
        /// Each path is both the Resources path to load and the key into _audioClips.
        /// </summary>
        private string expedition = "Audio/出征";
        private string killer = "Audio/刺杀";
        private string lingdang = "Audio/铃铛";
        private string gameStart = "Audio/游戏开始";
        private string action = "Audio/被刀";
        private string youWin = "Audio/胜利";
        private string youLost = "Audio/失败";
        private string magic = "Audio/魔法";
        private string showRole = "Audio/亮牌";
        
        private string expeditionV = "Audio/出征成功";
        private string expeditionF = "Audio/出征失败";

        private string selectTeam = "Audio/选择队员";

        private string huanhu = "Audio/欢呼";

        private string tiaodao = "Audio/跳刀";

        private string stopCheck = "Audio/结束验人";

        private string prize = "Audio/领取奖励";
        
        /// <summary>
        /// The music clip is loaded by initBGM onto its own looping source and is not put in
        /// _audioClips.
        /// </summary>
        private string bgm = "Audio/背景音乐";
        
        private string countdown = "Audio/倒计时";

        private AudioSource audioSource;

        private AudioSource bgmAudioSource;

        private MonoBehaviour monoBehaviour;
        /// <summary>
        /// True while a chain of queued clips is scheduled; play methods then only append and let
        /// the running chain reach their clips.
        /// </summary>
        private bool isPlaying = false;
        // Counts stopSound calls, so a wait started before a stop no longer advances the queue.
        private int stopCount;

        /// <summary>
        /// Created on the first GetInstance call and shared from then on.
        /// </summary>
        private static SoundManager instance;
        /// <summary>
        /// Null until RegisterMonoBehaviour runs, so any play method called before it throws a
        /// NullReferenceException.
        /// </summary>
        private Dictionary<string,AudioClip> _audioClips;

        /// <summary>
        /// First-in, first-out queue: clips are appended at the end and taken from index 0.
        /// </summary>
        private List<AudioClip> playList;
        
        public static SoundManager GetInstance()
        {
            if (instance == null)
            {
                instance = new SoundManager();
            }

            return instance;
        }

        /// <summary>
        /// Calling this again creates another pair of AudioSource objects and replaces the
        /// dictionary and the queue.
        /// </summary>
        public void RegisterMonoBehaviour(MonoBehaviour monoBehaviour)
        {
            this.monoBehaviour = monoBehaviour;
            // Parenting the source to the registered behaviour's transform means Unity destroys it
            // together with that object.
            audioSource = new GameObject("BaseAudioSource").AddComponent<AudioSource>();
            audioSource.transform.parent = this.monoBehaviour.transform;
            audioSource.playOnAwake = true;
            audioSource.loop = false;
            // Only the effect clips below go into the dictionary; the music clip is loaded
            // separately.
            _audioClips = new Dictionary<string, AudioClip>();
            init(expedition);
            init(killer);
            init(lingdang);
            init(gameStart);
            init(action);
            init(youWin);
            init(youLost);
            init(magic);
            init(showRole);
            init(expeditionF);
            init(expeditionV);
            init(selectTeam);
            init(huanhu);
            init(tiaodao);
            init(stopCheck);
            init(prize);
            init(countdown);
            playList = new List<AudioClip>();
            initBGM();
        }

        private void initBGM()
        {
            bgmAudioSource = new GameObject("BGMAudioSource").AddComponent<AudioSource>();
            bgmAudioSource.transform.parent = monoBehaviour.transform;
            bgmAudioSource.loop = true;
            // Resources.Load returns null for a path it cannot find, leaving the music source
            // without a clip.
            AudioClip clip = Resources.Load<AudioClip>(bgm);
            bgmAudioSource.clip = clip;
        }

        public void PlayBGM()
        {
            bgmAudioSource.Play();
            // Volume is read from Config on every start, so a changed setting applies the next
            // time music starts.
            bgmAudioSource.volume = Config.BGMValue;
        }

        public void UpdateBGMVolume()
        {
            // Re-reads Config so a settings change reaches music that is already playing.
            bgmAudioSource.volume = Config.BGMValue;
        }

        public void StopBGM()
        {
            bgmAudioSource.Stop();
        }

        private void init(string key_url)
        {
            AudioClip clip = Resources.Load<AudioClip>(key_url);
            // The indexer overwrites on a repeated key, and a path that fails to load is stored as
            // null.
            _audioClips[key_url] = clip;
        }

        private delegate void musicOverCallback();

        /// <summary>
        /// WaitForSeconds uses scaled time, so Time.timeScale stretches or shortens the gap before
        /// the next clip.
        /// </summary>
        System.Collections.IEnumerator haveNextMusic(float time, musicOverCallback callback)
        {
            yield return new WaitForSeconds(time);
            callback();
        }

        /// <summary>
        /// Takes the head of the queue. If the queue is empty, or the game is paused, it clears
        /// isPlaying so the next play call restarts the chain.
        /// </summary>
        private void playSound()
        {
            // When paused it stops the chain; the clips still queued play from the next play call.
            if (Loom.getInstance().pause)
            {
                isPlaying = false;
                return;
            }
            if (playList.Count > 0)
            {
                isPlaying = true;
                // First() followed by RemoveAt(0) pops the oldest queued clip.
                audioSource.clip = playList.First();
                playList.RemoveAt(0);
                // Volume is read from Config per clip, so a change applies from the next clip in
                // the chain.
                audioSource.volume = Config.SoundValue;
                audioSource.Play();
                // Example: the chain captures 3; if stopSound raises the counter to 4 during the
                // wait, the callback sees 3 ≠ 4 and does not continue.
                int chain = stopCount;
                monoBehaviour.StartCoroutine(haveNextMusic(audioSource.clip.length, () =>
                {
                    if (chain == stopCount)
                    {
                        playSound();
                    }
                }));
                return;
            }

            // Reached when the queue is empty, ending the chain so the next play call starts a new
            // one.
            isPlaying = false;
        }
        
        public void playCountdown()
        {
            // While paused the clip is dropped rather than queued, so nothing plays later for this
            // call.
            if (Loom.getInstance().pause)
            {
                return;
            }
            AudioClip clip = _audioClips[countdown];
            // Appending a one-element list puts the clip at the end of the queue.
            playList.AddRange(new List<AudioClip> {clip});
            // A chain is already running; it will play this clip after the clips queued before it.
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playExpedition()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // Same queue-then-start pattern as playCountdown, with the expedition clip.
            AudioClip clip = _audioClips[expedition];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        /// <summary>
        /// 刺杀
        /// </summary>
        public void Assassinate()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            AudioClip knifeClip = _audioClips[tiaodao];
            AudioClip killerClip = _audioClips[killer];
            // Both clips are queued together, so the running chain plays the knife clip and then
            // the killer clip back to back.
            playList.AddRange(new List<AudioClip> {knifeClip,killerClip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playLingDang()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            AudioClip clip = _audioClips[lingdang];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playGameStart()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // Queued behind anything already pending, so it sounds only after earlier clips
            // finish.
            AudioClip clip = _audioClips[gameStart];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playAction()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // Same pattern with the clip stored under the action path.
            AudioClip clip = _audioClips[action];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playYouWin()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // The win and loss methods follow the same pattern, each queuing its own single clip.
            AudioClip clip = _audioClips[youWin];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void PlayYouLost()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            AudioClip clip = _audioClips[youLost];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playMagic()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            AudioClip clip = _audioClips[magic];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playShowRole()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // Same pattern with the card-reveal clip.
            AudioClip clip = _audioClips[showRole];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playExpeditionV()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // The success and failure methods each queue their own single clip behind any pending
            // ones.
            AudioClip clip = _audioClips[expeditionV];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playExpeditionF()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            AudioClip clip = _audioClips[expeditionF];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playSelectTeam()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            AudioClip clip = _audioClips[selectTeam];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playMVP()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // Queues the clip stored under the huanhu path.
            AudioClip clip = _audioClips[huanhu];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        /// <summary>
        /// Clears the queue and the flag. A wait already running ends without calling playSound, so
        /// the next play call starts the only chain.
        /// </summary>
        public void stopSound()
        {
            // Stop cuts off the current clip at once instead of letting it finish.
            audioSource.Stop();
            stopCount++;
            isPlaying = false;
            // Clips queued but not yet played are discarded, not delayed.
            playList.Clear();
        }

        public void playStopCheck()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // Same queue-then-start pattern as the other play methods.
            AudioClip clip = _audioClips[stopCheck];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }

        public void playPrize()
        {
            if (Loom.getInstance().pause)
            {
                return;
            }
            // Same pattern with the prize clip, the last of the effect clips loaded at
            // registration.
            AudioClip clip = _audioClips[prize];
            playList.AddRange(new List<AudioClip> {clip});
            if (isPlaying)
            {
                return;
            }
            playSound();
        }
    }
}
