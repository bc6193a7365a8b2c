/*
 * Runs a level selection menu of twenty buttons. Start reads the stored progress from PlayerData
 * and swaps each unlocked button from its locked texture to its _levelN texture. Update treats a
 * button as clickable only while it shows that texture. A click plays the sound if enabled, swaps
 * the button to its glow texture and starts a coroutine that waits, stores the chosen scene index
 * in Preloader.level_int and loads the scene at Preloader.perloader_int. The back button takes the
 * same path with Back_Screen.
 */
using System;
using System.Collections;
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// The level 1 button is never locked, and Update tests it without a texture check.
    /// </summary>
    public GUITexture Level1;

    /// <summary>
    /// Pressed texture for level 1, which has no separate glow texture.
    /// </summary>
    public Texture _level1;

    /// <summary>
    /// Buttons 2 to 20 keep whatever texture the scene gives them until Start assigns the matching
    /// _levelN texture for an unlocked level.
    /// </summary>
    public GUITexture Level2;

    public GUITexture Level3;

    public GUITexture Level4;

    public GUITexture Level5;

    public GUITexture Level6;

    public GUITexture Level7;

    public GUITexture Level8;

    public GUITexture Level9;

    public GUITexture Level10;

    public GUITexture Level11;

    public GUITexture Level12;

    public GUITexture Level13;

    public GUITexture Level14;

    public GUITexture Level15;

    public GUITexture Level16;

    public GUITexture Level17;

    public GUITexture Level18;

    public GUITexture Level19;

    public GUITexture Level20;

    /// <summary>
    /// Unlocked textures for levels 2 to 20. Update compares each button's current texture to these
    /// by reference, so the texture itself records whether a level is unlocked.
    /// </summary>
    public Texture _level2;

    public Texture _level3;

    public Texture _level4;

    public Texture _level5;

    public Texture _level6;

    public Texture _level7;

    public Texture _level8;

    public Texture _level9;

    public Texture _level10;

    public Texture _level11;

    public Texture _level12;

    public Texture _level13;

    public Texture _level14;

    public Texture _level15;

    public Texture _level16;

    public Texture _level17;

    public Texture _level18;

    public Texture _level19;

    public Texture _level20;

    /// <summary>
    /// Pressed textures. Once a button shows one, its texture test in Update fails, so a second
    /// click cannot start another load for that level.
    /// </summary>
    public Texture _level2_glow;

    public Texture _level3_glow;

    public Texture _level4_glow;

    public Texture _level5_glow;

    public Texture _level6_glow;

    public Texture _level7_glow;

    public Texture _level8_glow;

    public Texture _level9_glow;

    public Texture _level10_glow;

    public Texture _level11_glow;

    public Texture _level12_glow;

    public Texture _level13_glow;

    public Texture _level14_glow;

    public Texture _level15_glow;

    public Texture _level16_glow;

    public Texture _level17_glow;

    public Texture _level18_glow;

    public Texture _level19_glow;

    public Texture _level20_glow;

    public GUITexture Back_Bttn;

    public Texture _BackBttn;

    public GUITexture Sound_Bttn;

    public Texture Sound_on;

    public Texture Sound_off;

    /// <summary>
    /// Because it is static, one value is shared by every instance and kept across scene loads, but
    /// Awake sets it back to true each time this menu loads.
    /// </summary>
    [NonSerialized]
    public static bool sound;

    /// <summary>
    /// Scene build indices passed to the preloader through Preloader.level_int: Back_Screen for the
    /// back button and Level_N for button N.
    /// </summary>
    public int Back_Screen;

    public int Level_1;

    public int Level_2;

    public int Level_3;

    public int Level_4;

    public int Level_5;

    public int Level_6;

    public int Level_7;

    public int Level_8;

    public int Level_9;

    public int Level_10;

    public int Level_11;

    public int Level_12;

    public int Level_13;

    public int Level_14;

    public int Level_15;

    public int Level_16;

    public int Level_17;

    public int Level_18;

    public int Level_19;

    public int Level_20;

    public AudioClip audio_clip;

    public virtual void Awake()
    {
        sound = true;
    }

    public virtual void Start()
    {
        // getLevel is read again by each test below; the loop uses the copy held in count.
        Debug.Log("LEVEL COUNT " + PlayerData.getLevel());
        // A stored value of 0 counts as a first run: level one becomes current and progress is
        // written as 3, the value that unlocks only level 1.
        if (PlayerData.getLevel() == 0)
        {
            LevelManager.current_level = LEVEL.ONE;
            PlayerData.SetLevel(3);
        }
        else
        {
            // Stored progress is offset by two, so a value n unlocks levels 2 through n - 2. A
            // value of 6 runs the loop for 4, 5 and 6 and unlocks levels 2, 3 and 4. Values 1 to 3
            // run no iterations, and values above 22 unlock nothing beyond level 20.
            int count = PlayerData.getLevel();
            Debug.Log("COUNT " + count);
            for (int i = 4; i <= count; ++i)
            {
                // Each iteration matches exactly one of these tests, so the chain maps i to button
                // i - 2.
                if (i == 4)
                    Level2.texture = _level2;
                if (i == 5)
                    Level3.texture = _level3;
                if (i == 6)
                    Level4.texture = _level4;
                if (i == 7)
                    Level5.texture = _level5;
                if (i == 8)
                    Level6.texture = _level6;
                if (i == 9)
                    Level7.texture = _level7;
                if (i == 10)
                    Level8.texture = _level8;
                if (i == 11)
                    Level9.texture = _level9;
                if (i == 12)
                    Level10.texture = _level10;
                if (i == 13)
                    Level11.texture = _level11;
                if (i == 14)
                    Level12.texture = _level12;
                if (i == 15)
                    Level13.texture = _level13;
                if (i == 16)
                    Level14.texture = _level14;
                if (i == 17)
                    Level15.texture = _level15;
                if (i == 18)
                    Level16.texture = _level16;
                if (i == 19)
                    Level17.texture = _level17;
                if (i == 20)
                    Level18.texture = _level18;
                if (i == 21)
                    Level19.texture = _level19;
                if (i == 22)
                    Level20.texture = _level20;
            }
        }
    }

    public virtual void Update()
    {
        // All twenty buttons share one press test, and each button below is checked on its own, so
        // buttons that overlap would all respond to one click.
        if (Input.GetMouseButtonDown(0))
        {
            // Level 1 is tested with HitTest alone, so it responds regardless of progress and
            // every click starts another LoadGamePlay.
            if (Level1.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level1.texture = _level1;
                StartCoroutine(LoadGamePlay(0.5f));
            }
            // The texture test holds only while the button shows its unlocked texture, so a locked
            // button never matches and a pressed button showing its glow texture ignores further
            // clicks.
            if (Level2.texture == _level2 && Level2.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                // The glow texture is set before the coroutine starts, so the guard closes at once
                // even though the scene change waits half a second.
                Level2.texture = _level2_glow;
                // The coroutine runs on this MonoBehaviour and stops if the component is destroyed
                // or its object deactivated before the wait ends.
                StartCoroutine(LoadLevel2(0.5f));
            }
            if (Level3.texture == _level3 && Level3.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level3.texture = _level3_glow;
                StartCoroutine(LoadLevel3(0.5f));
            }
            if (Level4.texture == _level4 && Level4.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level4.texture = _level4_glow;
                StartCoroutine(LoadLevel4(0.5f));
            }
            if (Level5.texture == _level5 && Level5.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level5.texture = _level5_glow;
                StartCoroutine(LoadLevel5(0.5f));
            }
            if (Level6.texture == _level6 && Level6.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level6.texture = _level6_glow;
                StartCoroutine(LoadLevel6(0.5f));
            }
            if (Level7.texture == _level7 && Level7.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level7.texture = _level7_glow;
                StartCoroutine(LoadLevel7(0.5f));
            }
            if (Level8.texture == _level8 && Level8.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level8.texture = _level8_glow;
                StartCoroutine(LoadLevel8(0.5f));
            }
            if (Level9.texture == _level9 && Level9.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level9.texture = _level9_glow;
                StartCoroutine(LoadLevel9(0.5f));
            }
            if (Level10.texture == _level10 && Level10.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level10.texture = _level10_glow;
                StartCoroutine(LoadLevel10(0.5f));
            }
            if (Level11.texture == _level11 && Level11.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level11.texture = _level11_glow;
                StartCoroutine(LoadLevel11(0.5f));
            }
            if (Level12.texture == _level12 && Level12.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level12.texture = _level12_glow;
                StartCoroutine(LoadLevel12(0.5f));
            }
            if (Level13.texture == _level13 && Level13.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level13.texture = _level13_glow;
                StartCoroutine(LoadLevel13(0.5f));
            }
            if (Level14.texture == _level14 && Level14.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level14.texture = _level14_glow;
                StartCoroutine(LoadLevel14(0.5f));
            }
            if (Level15.texture == _level15 && Level15.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level15.texture = _level15_glow;
                StartCoroutine(LoadLevel15(0.5f));
            }
            if (Level16.texture == _level16 && Level16.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level16.texture = _level16_glow;
                StartCoroutine(LoadLevel16(0.5f));
            }
            if (Level17.texture == _level17 && Level17.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level17.texture = _level17_glow;
                StartCoroutine(LoadLevel17(0.5f));
            }
            if (Level18.texture == _level18 && Level18.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level18.texture = _level18_glow;
                StartCoroutine(LoadLevel18(0.5f));
            }
            if (Level19.texture == _level19 && Level19.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level19.texture = _level19_glow;
                StartCoroutine(LoadLevel19(0.5f));
            }
            // Start unlocks this last button only when stored progress reaches 22.
            if (Level20.texture == _level20 && Level20.HitTest(Input.mousePosition))
            {
                if (sound)
                    GetComponent<AudioSource>().PlayOneShot(audio_clip);
                Level20.texture = _level20_glow;
                StartCoroutine(LoadLevel20(0.5f));
            }
        }
        // The back button has its own press test and no texture guard, so each click starts
        // another BackLevel.
        if (Input.GetMouseButtonDown(0) && Back_Bttn.HitTest(Input.mousePosition))
        {
            if (sound)
                GetComponent<AudioSource>().PlayOneShot(audio_clip);
            // _BackBttn gives the back button its pressed look; nothing here sets it back, since
            // the scene changes shortly after.
            Back_Bttn.texture = _BackBttn;
            StartCoroutine(BackLevel(0.5f));
        }
        // Only the off texture is ever assigned here; while sound is true the button keeps
        // whatever texture it already has.
        if (!sound)
            Sound_Bttn.texture = Sound_off;
    }

    /// <summary>
    /// Loads level 1 through the preloader after time seconds. The LoadLevelN coroutines below
    /// follow the same steps, each with its own index.
    /// </summary>
    public virtual IEnumerator LoadGamePlay(float time)
    {
        // The wait leaves the click sound and the pressed texture visible before the scene is
        // replaced.
        yield return new WaitForSeconds(time);
        // level_int must be set before the load because Preloader reads it to choose the scene it
        // streams and opens.
        Preloader.level_int = Level_1;
        // Loading by build index replaces the current scene, and this menu with it.
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// Works like LoadGamePlay but sends the preloader to Back_Screen.
    /// </summary>
    public virtual IEnumerator BackLevel(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Back_Screen;
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// Update starts each per-level coroutine only after its button has switched to its glow
    /// texture.
    /// </summary>
    public virtual IEnumerator LoadLevel2(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_2;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel3(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_3;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel4(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_4;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel5(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_5;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel6(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_6;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel7(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_7;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel8(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_8;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel9(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_9;
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// The target index comes from Level_10 as set in the inspector. Nothing here checks that the
    /// indices are distinct or valid.
    /// </summary>
    public virtual IEnumerator LoadLevel10(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_10;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel11(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_11;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel12(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_12;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel13(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_13;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel14(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_14;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel15(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_15;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel16(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_16;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel17(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_17;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel18(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_18;
        Application.LoadLevel(Preloader.perloader_int);
    }

    public virtual IEnumerator LoadLevel19(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_19;
        Application.LoadLevel(Preloader.perloader_int);
    }

    /// <summary>
    /// Last of the per-level coroutines; it passes Level_20 to the preloader.
    /// </summary>
    public virtual IEnumerator LoadLevel20(float time)
    {
        yield return new WaitForSeconds(time);
        Preloader.level_int = Level_20;
        Application.LoadLevel(Preloader.perloader_int);
    }
}
