using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part and no more: builds the scene objects the start needs, runs frames at 30 per
// second until the app quits or a few seconds after its input ends, and turns a typed "back" into the
// back key. The app's log goes to the console through Debug.Log.

GameObject canvas = new GameObject("Canvas");
canvas.AddComponent<Canvas>();
GameObject intro = new GameObject("intro");
intro.transform.SetParent(canvas.transform, false);
intro.AddComponent<Image>();
GameObject title = new GameObject("title");
title.transform.SetParent(intro.transform, false);
title.AddComponent<Image>();
new GameObject("GameView").AddComponent<ActivityMain>();

// stdin is read on its own thread so the frames never wait for it
ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
bool inputEnded = false;
Thread reader = new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        lines.Enqueue(line);
    }
    inputEnded = true;
});
reader.IsBackground = true;
reader.Start();

const float FRAME = 1f / 30f;
const float AFTER_INPUT = 3f;
float sinceInputEnded = 0;
while (!Application.isQuit && sinceInputEnded < AFTER_INPUT)
{
    while (lines.TryDequeue(out string line))
    {
        if (line.Trim() == "back")
        {
            EngineHost.PressKey(KeyCode.Escape);
        }
    }
    EngineHost.RunFrame(FRAME);
    Thread.Sleep((int)(FRAME * 1000));
    if (inputEnded && lines.IsEmpty)
    {
        sinceInputEnded += FRAME;
    }
}
return Application.exitCode;
