/*
 * Plays a flipbook loading animation while the scene in level_int streams, then loads that scene.
 * The frame advances once every playRate Update calls, so its speed depends on the frame rate.
 * When the pointer reaches texture.Length - 1 it wraps to 0 and one cycle is counted. The menu
 * sets level_int before it loads the scene at index perloader_int.
 */
using System;
using UnityEngine;

public class Preloader : MonoBehaviour
{
    public GUITexture loading_gui_texture;

    public Texture[] texture;

    public float process_count;

    [NonSerialized]
    public static int level_int;

    public float percentageLoaded;

    public float playRate;

    public float framePointer;

    public float timer;

    [NonSerialized]
    public static int perloader_int = 23;

    public virtual void Start()
    {
        process_count = 0;
    }

    public virtual void Update()
    {
        TextureAnimation();
    }

    public virtual void TextureAnimation()
    {
        timer += 1;
        if (timer < playRate)
            return;
        if (framePointer >= texture.Length)
            return;
        loading_gui_texture.texture = texture[(int) framePointer];
        framePointer += 1;
        if (framePointer == texture.Length - 1)
        {
            process_count += 1;
            // Streaming progress is checked on every cycle from the third on. percentageLoaded is
            // that progress scaled to 0–100.
            if (process_count >= 3)
                if (Application.GetStreamProgressForLevel(level_int) == 1)
                    Application.LoadLevel(level_int);
                else
                    percentageLoaded = Application.GetStreamProgressForLevel(level_int) * 100;
            framePointer = 0;
        }
        timer = 0;
    }
}
