using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The recorder of a speaking page: wires its image buttons. Listen plays the model clip, start records
/// from the microphone (a second click ends the take), play plays the take back, shadowing plays the
/// model while recording, save writes the take to a WAV file and final writes model + take to another.
/// </summary>
public class AudioRecorder : MonoBehaviour
{
    private const int MAX_SECONDS = 30;

    private AudioSource player;
    private AudioClip listenClip;
    private AudioClip recording;
    private bool recordingNow;

    public AudioRecorder Init(TagImageObject listen, TagImageObject shadowing, TagImageObject start, TagImageObject play, TagImageObject save, TagImageObject final, string saveFileName, string saveAllFileName, AudioClip listenClip)
    {
        this.listenClip = listenClip;
        player = gameObject.AddComponent<AudioSource>();
        onClick(listen, () => playClip(listenClip));
        onClick(start, () =>
        {
            if (recordingNow)
            {
                endRecording();
            }
            else
            {
                startRecording(MAX_SECONDS);
            }
        });
        onClick(play, () =>
        {
            endRecording();
            playClip(recording);
        });
        onClick(shadowing, () =>
        {
            playClip(listenClip);
            startRecording((int)Math.Ceiling(listenClip.length));
        });
        onClick(save, () =>
        {
            endRecording();
            if (recording != null)
            {
                writeWav(saveFileName, new float[0], recording);
            }
        });
        onClick(final, () =>
        {
            endRecording();
            if (recording != null)
            {
                writeWav(saveAllFileName, monoSamples(listenClip), recording);
            }
        });
        return this;
    }

    private static void onClick(TagImageObject button, Action action)
    {
        if (button == null)
        {
            return;
        }
        Button b = button.GetComponent<Button>();
        if (b == null)
        {
            b = button.gameObject.AddComponent<Button>();
        }
        b.onClick.AddListener(() => action());
    }

    private void playClip(AudioClip clip)
    {
        if (clip != null)
        {
            player.Stop();
            player.clip = clip;
            player.Play();
        }
    }

    private void startRecording(int seconds)
    {
        recording = Microphone.Start(null, false, seconds, listenClip.frequency);
        recordingNow = true;
    }

    /// <summary>
    /// Ends the take and keeps only the part that was recorded.
    /// </summary>
    private void endRecording()
    {
        if (!recordingNow)
        {
            return;
        }
        int length = Microphone.GetPosition(null);
        Microphone.End(null);
        recordingNow = false;
        float[] data = new float[length];
        if (length > 0)
        {
            recording.GetData(data, 0);
        }
        recording = AudioClip.Create("recording", length, 1, listenClip.frequency, false);
        recording.SetData(data, 0);
    }

    private static float[] monoSamples(AudioClip clip)
    {
        float[] data = new float[clip.samples * clip.channels];
        clip.GetData(data, 0);
        float[] mono = new float[clip.samples];
        for (int i = 0; i < data.Length; i++)
        {
            mono[i / clip.channels] += data[i] / clip.channels;
        }
        return mono;
    }

    /// <summary>
    /// Writes first then the take as a mono 16-bit WAV file in the temp folder (the stand-in engine has no app data folder).
    /// </summary>
    private void writeWav(string fileName, float[] first, AudioClip take)
    {
        float[] rest = new float[take.samples];
        take.GetData(rest, 0);
        int count = first.Length + rest.Length;
        using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(Path.GetTempPath(), fileName))))
        {
            w.Write("RIFF".ToCharArray());
            w.Write(36 + count * 2);
            w.Write("WAVEfmt ".ToCharArray());
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(take.frequency);
            w.Write(take.frequency * 2);
            w.Write((short)2);
            w.Write((short)16);
            w.Write("data".ToCharArray());
            w.Write(count * 2);
            foreach (float[] part in new float[][] { first, rest })
            {
                foreach (float sample in part)
                {
                    w.Write((short)(Math.Clamp(sample, -1f, 1f) * short.MaxValue));
                }
            }
        }
        Log.i("AudioRecorder", "saved " + fileName);
    }
}
