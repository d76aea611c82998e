/*
 * Plays a scripted party light show over two PongPartyLightWalls and one PongPartyLightBars while
 * running is true. Update runs the step for the current tick value once: each step calls
 * TickAfter, which clears nTick and schedules NextTick, so the next step runs only after that
 * delay, once tick has been incremented and nTick set again. Tick 2 turns on music and particles,
 * ticks up to 206 follow a fixed sequence, and from 207 on, random effects repeat every 0.1
 * seconds until the show is stopped. Clearing running, directly or through SetOff, makes Update
 * switch music and particles off and rewind tick to 0.
 */
using UnityEngine;

public class PongPartyMode : MonoBehaviour
{
    public PongPartyLightWalls left;
    public PongPartyLightWalls right;
    public PongPartyLightBars bars;

    /// <summary>
    /// Set by PongHotKeyController to start the show; while false, Update keeps music and particle
    /// off and tick at 0.
    /// </summary>
    public bool running;
    public GameObject music;
    public GameObject particle;

    /// <summary>
    /// Index of the current step; NextTick advances it and the stop branch in Update resets it.
    /// </summary>
    public int tick = 0;
    /// <summary>
    /// True when the step for the current tick has not run yet; TickAfter clears it and NextTick
    /// sets it again.
    /// </summary>
    private bool nTick = true;
    
    /// <summary>
    /// Sign flag flipped between -1 and 1 to alternate two effects on successive ticks; tick 114
    /// sets it back to -1.
    /// </summary>
    private int cachNum0 = -1;
    /// <summary>
    /// Step counter for the blinking middle bar light in ticks 27 to 56, later reused to hold the
    /// random choice from tick 207 on.
    /// </summary>
    private int cachNum1 = 1;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Every tick value has a block below that calls TickAfter, which is what keeps a step from
        // repeating each frame; a step without such a call would run again on every Update.
        if (running && nTick)
        {
            // Ticks 0 and 1 are one-second intro steps; music and particles start only at tick 2,
            // whose 17.7 second wait is the longest single gap in the show.
            if(tick == 0)
            {
               left.On();
                right.On();

                left.WaveOff();
                right.WaveOff();
                bars.BassWave();

                TickAfter(1f);
            }

            if (tick == 1)
            {
               left.Wave();
                right.Wave();
                bars.BassWave();
                TickAfter(1f);
            }

            if (tick == 2)
            {
                music.SetActive(true);
                particle.SetActive(true);
                TickAfter(17.7f);
            }
            // Ticks 3 to 15 move one lit light across both walls, turning off the previous index
            // before lighting the next: 1, 2, 3, 2, 1, 0, 4, 3, 2, 3, 4, 3, 2, each held for 0.9
            // to 2 seconds.
            if (tick == 3)
            {
                left.SetLightOn(1);
                right.SetLightOn(1);
                TickAfter(1f);
            }
            if(tick == 4)
            {
                left.SetLightOff(1);
                right.SetLightOff(1);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(0.9f);
            }
            if (tick == 5)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(2f);
            }
            if (tick == 6)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(1f);
            }
            if (tick == 7)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(1);
                right.SetLightOn(1);
                TickAfter(0.9f);
            }
            if (tick == 8)
            {
                left.SetLightOff(1);
                right.SetLightOff(1);

                left.SetLightOn(0);
                right.SetLightOn(0);
                TickAfter(2f);
            }
            if (tick == 9)
            {
                left.SetLightOff(0);
                right.SetLightOff(0);

                left.SetLightOn(4);
                right.SetLightOn(4);
                TickAfter(1f);
            }
            if (tick == 10)
            {
                left.SetLightOff(4);
                right.SetLightOff(4);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(1f);
            }
            if (tick == 11)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(1f);
            }
            if (tick == 12)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(1f);
            }
            if (tick == 13)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(4);
                right.SetLightOn(4);
                TickAfter(1f);
            }
            if (tick == 14)
            {
                left.SetLightOff(4);
                right.SetLightOff(4);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(1f);
            }
            if (tick == 15)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(1.9f);
            }
            // Tick 16 turns index 2 off and straight back on, so it stays lit, and lights the
            // outermost bar pair 0 and 8; ticks 19, 22 and 25 add the pairs 1 and 7, 2 and 6, and
            // 3 and 5, closing in toward bar light 4.
            if (tick == 16)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(2);
                right.SetLightOn(2);

                bars.SetLightOn(0);
                bars.SetLightOn(8);
                TickAfter(1f);
            }
            if (tick == 17)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(1f);
            }
            if (tick == 18)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(4);
                right.SetLightOn(4);
                TickAfter(1.9f);
            }
            if (tick == 19)
            {
                left.SetLightOff(4);
                right.SetLightOff(4);

                left.SetLightOn(3);
                right.SetLightOn(3);

                bars.SetLightOn(1);
                bars.SetLightOn(7);
                TickAfter(1f);
            }
            if (tick == 20)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(1f);
            }
            if (tick == 21)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(1);
                right.SetLightOn(1);
                TickAfter(1.9f);
            }
            if (tick == 22)
            {
                left.SetLightOff(1);
                right.SetLightOff(1);

                left.SetLightOn(2);
                right.SetLightOn(2);

                bars.SetLightOn(2);
                bars.SetLightOn(6);
                TickAfter(1f);
            }
            if (tick == 23)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(1);
                right.SetLightOn(1);
                TickAfter(1f);
            }
            if (tick == 24)
            {
                left.SetLightOff(1);
                right.SetLightOff(1);

                left.SetLightOn(0);
                right.SetLightOn(0);
                TickAfter(1f);
            }
            if (tick == 25)
            {
                left.SetLightOff(0);
                right.SetLightOff(0);

                left.SetLightOn(1);
                right.SetLightOn(1);

                bars.SetLightOn(3);
                bars.SetLightOn(5);
                TickAfter(1f);
            }
            // Turns off the last lit wall index, 1, and moves on after only 0.1 s.
            if (tick == 26)
            {
                left.SetLightOff(1);
                right.SetLightOff(1);

                TickAfter(0.1f);
            }

            // Blinks bar light 4: cachNum0 flips each tick, so starting from -1 the light goes on
            // at odd ticks and off at even ones. Starting from its initial 1, cachNum1 equals tick
            // minus 25 here, giving gaps of 0.15 s for ticks 27–28, 0.075 s for 29–36, 0.15 s for
            // 37–40, 0.075 s for 41–46 and 0.15 s for 47–56.
            if (tick >= 27 && tick <= 56)
            {
                cachNum1++;
                cachNum0 = cachNum0 * -1;

                if (cachNum0 == 1)
                    bars.SetLightOn(4);
                else
                    bars.SetLightOff(4);

                if (cachNum1 < 4)
                    TickAfter(0.15f);
                else if (cachNum1 < 12)
                    TickAfter(0.075f);
                else if (cachNum1 < 16)
                    TickAfter(0.15f);
                else if (cachNum1 < 22)
                    TickAfter(0.075f);
                else
                {
                    if (cachNum1 < 32)
                        TickAfter(0.15f);
                    else
                        TickAfter(10f);
                }
            }
            // Tick 46 also falls inside the blinking range above, so both blocks run on it: the
            // blink sets the delay, and this one adds a bar bass wave without calling TickAfter
            // again.
            if (tick == 46)
            {
                bars.BassWave();
            }
            // Starts the bars' instandOff timeline and pauses one second before the wave section.
            if (tick == 57)
            {
                bars.Off();

                TickAfter(1f);
            }
            // Five identical steps half a second apart, 2.5 s in total.
            if (tick >= 58 && tick <= 62)
            {
                left.SetLightOff(4);
                right.SetLightOff(4);

                bars.BassWave();
                left.Wave();
                right.Wave();

                TickAfter(0.5f);
            }
            if (tick == 63)
            {
                left.Wave();
                bars.Wave();
                TickAfter(0.37f);
            }
            if (tick == 64)
            {
                bars.SetLightOn(0);
                bars.SetLightOn(1);

                TickAfter(0.1f);
            }
            // Lights left wall index 4; no step turns wall index 4 off again before tick 106.
            if (tick == 65)
            {
                left.SetLightOn(4);
                TickAfter(0.4f);
            }
            if (tick == 66)
            {
                left.ReversedWave();
                bars.ReversedWave();
                TickAfter(0.4f);
            }
            // Alternates through cachNum0: on a first run it is -1 after the blink phase, so tick
            // 67 plays the reversed wall waves, tick 68 the forward ones, and so on for six steps;
            // the bars play a reversed bass wave either way.
            if (tick >= 67 && tick <= 72)
            {
                cachNum0 = cachNum0 * -1;
                if(cachNum0 == 1)
                {
                    left.ReversedWave();
                    right.ReversedWave();
                    bars.ReversedBassWave();
                }
                else
                {
                    left.Wave();
                    right.Wave();
                    bars.ReversedBassWave();
                }

                TickAfter(0.5f);
            }
            if (tick == 73)
            {
                bars.BassWave();
                TickAfter(0.1f);
            }
            // Thirteen half-second steps of opposite wall waves, left forward and right reversed,
            // with a bar bass wave, each turning off left index 3 and right index 2.
            if (tick >= 74 && tick <= 86)
            {
                left.SetLightOff(3);
                right.SetLightOff(2);
                right.ReversedWave();
                left.Wave();
                bars.BassWave();
                TickAfter(0.5f);
            }
            if (tick >= 87 && tick <= 88)
            {
                bars.ReversedBassWave();
                TickAfter(0.5f);
            }
            // Ticks 89 to 100 double the pace to a bass wave every 0.25 s, twelve in all, before
            // ticks 101 to 105 slow back to 0.5 s and end on a 2 s pause.
            if (tick >= 89 && tick <= 100)
            {
                bars.BassWave();
                TickAfter(0.25f);
            }
            if (tick >= 101 && tick <= 104)
            {
                bars.BassWave();
                TickAfter(0.5f);
            }
            if (tick == 105)
            {
                bars.BassWave();
                TickAfter(2f);
            }
            // Ticks 106 to 121 repeat ticks 58 to 73, except that tick 112 plays a reversed bass
            // wave instead of lighting bars 0 and 1, and tick 113 lights right wall index 4
            // instead of the left one.
            if (tick >= 106 && tick <= 110)
            {
                left.SetLightOff(4);
                right.SetLightOff(4);

                bars.BassWave();
                left.Wave();
                right.Wave();

                TickAfter(0.5f);
            }
            if (tick == 111)
            {
                left.Wave();
                bars.Wave();
                TickAfter(0.37f);
            }
            if (tick == 112)
            {
                bars.ReversedBassWave();
                TickAfter(0.1f);
            }
            if (tick == 113)
            {
                right.SetLightOn(4);
                TickAfter(0.4f);
            }
            if (tick == 114)
            {
                left.ReversedWave();
                bars.ReversedWave();
                // Resetting cachNum0 here makes tick 115 start with the reversed waves regardless
                // of where the earlier alternation ended.
                cachNum0 = -1;
                TickAfter(0.4f);
            }
            if (tick >= 115 && tick <= 120)
            {
                cachNum0 = cachNum0 * -1;
                if (cachNum0 == 1)
                {
                    left.ReversedWave();
                    right.ReversedWave();
                    bars.ReversedBassWave();
                }
                else
                {
                    left.Wave();
                    right.Wave();
                    bars.ReversedBassWave();
                }

                TickAfter(0.5f);
            }
            if (tick == 121)
            {
                bars.BassWave();
                TickAfter(0.1f);
            }
            // Like ticks 74 to 86, but it switches indices 4 and 0 off on both walls instead of
            // left 3 and right 2.
            if (tick >= 122 && tick <= 134)
            {
                left.SetLightOff(4);
                left.SetLightOff(0);
                right.SetLightOff(4);
                right.SetLightOff(0);

                right.ReversedWave();
                left.Wave();
                bars.BassWave();

                TickAfter(0.5f);
            }
            if (tick >= 135 && tick <= 136)
            {
                bars.ReversedBassWave();
                TickAfter(0.5f);
            }
            if (tick >= 137 && tick <= 148)
            {
                right.ReversedWave();
                bars.BassWave();
                TickAfter(0.5f);
            }
            if (tick >= 149 && tick <= 155)
            {
                left.Wave();
                right.ReversedWave();
                bars.BassWave();
                TickAfter(0.5f);
            }
            if (tick >= 156 && tick <= 157)
            {
                bars.ReversedBassWave();
                TickAfter(0.5f);
            }
            if (tick >= 158 && tick <= 169)
            {
                bars.BassWave();
                TickAfter(0.25f);
            }
            if (tick >= 170 && tick <= 177)
            {
                bars.BassWave();
                TickAfter(0.5f);
            }
            // Plays nothing and only waits 0.75 s.
            if (tick == 178)
            {
                TickAfter(0.75f);
            }
            // Slows to one bass wave per second, with the last one, at tick 193, followed by a
            // 2.05 s gap before the wall sequence returns.
            if (tick >= 179 && tick <= 192)
            {
                bars.BassWave();
                TickAfter(1f);
            }
            if (tick == 193)
            {
                bars.BassWave();
                TickAfter(2.05f);
            }

            // Ticks 194 to 206 replay the wall sequence of ticks 3 to 15 with the same indices and
            // delays.
            if(tick == 194)
            {
                left.SetLightOn(1);
                right.SetLightOn(1);
                TickAfter(1f);
            }
            if (tick == 195)
            {
                left.SetLightOff(1);
                right.SetLightOff(1);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(0.9f);
            }
            if (tick == 196)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(2f);
            }
            if (tick == 197)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(1f);
            }
            if (tick == 198)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(1);
                right.SetLightOn(1);
                TickAfter(0.9f);
            }
            if (tick == 199)
            {
                left.SetLightOff(1);
                right.SetLightOff(1);

                left.SetLightOn(0);
                right.SetLightOn(0);
                TickAfter(2f);
            }
            if (tick == 200)
            {
                left.SetLightOff(0);
                right.SetLightOff(0);

                left.SetLightOn(4);
                right.SetLightOn(4);
                TickAfter(1f);
            }
            if (tick == 201)
            {
                left.SetLightOff(4);
                right.SetLightOff(4);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(1f);
            }
            if (tick == 202)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(1f);
            }
            if (tick == 203)
            {
                left.SetLightOff(2);
                right.SetLightOff(2);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(1f);
            }
            if (tick == 204)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(4);
                right.SetLightOn(4);
                TickAfter(1f);
            }
            if (tick == 205)
            {
                left.SetLightOff(4);
                right.SetLightOff(4);

                left.SetLightOn(3);
                right.SetLightOn(3);
                TickAfter(1f);
            }
            if (tick == 206)
            {
                left.SetLightOff(3);
                right.SetLightOff(3);

                left.SetLightOn(2);
                right.SetLightOn(2);
                TickAfter(1.9f);
            }

            // From tick 207 the show has no end: every 0.1 s one of ten effect combinations is
            // picked at random, and tick keeps growing until running is cleared.
            if (tick >= 207)
            {
                // Random.Range with int bounds excludes the upper one, so cachNum1 is 0 to 9 and
                // one of the ten branches below always matches and calls TickAfter.
                cachNum1 = Random.Range(0, 10);

                if(cachNum1 == 0)
                {
                    bars.BassWave();
                    left.Wave();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 1)
                {
                    left.Wave();
                    right.ReversedWave();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 2)
                {
                    bars.WaveOn();
                    left.WaveOn();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 3)
                {
                    bars.ReversedBassWave();
                    left.ReversedWave();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 4)
                {
                    right.Wave();
                    left.Wave();
                    bars.BassWave();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 5)
                {
                    right.Wave();
                    left.ReversedWave();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 6)
                {
                    left.Wave();
                    right.Wave();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 7)
                {
                    bars.Wave();
                    right.Wave();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 8)
                {
                    right.Wave();
                    left.ReversedWave();
                    TickAfter(0.1f);
                }
                else if (cachNum1 == 9)
                {
                    bars.ReversedWave();
                    right.ReversedWave();
                    left.ReversedWave();
                    TickAfter(0.1f);
                }

            }
        }
        // Checked every frame, not only between steps. This block does not cancel a NextTick
        // already scheduled by Invoke; if one fires after stopping, it only bumps tick, and the
        // next frame sets tick back to 0.
        if (!running)
        {
            music.SetActive(false);
            particle.SetActive(false);
            tick = 0;
            nTick = true;
        }
    }

    /// <summary>
    /// Called by name through Invoke from TickAfter, so that string must match this method's name.
    /// </summary>
    private void NextTick()
    {
        tick++;
        nTick = true;
    }

    /// <summary>
    /// Logs each step's tick before scheduling NextTick after time seconds; with running false
    /// nothing is scheduled and nTick is left as it is.
    /// </summary>
    private void TickAfter(float time)
    {
        if (running)
        {
            Debug.Log(tick);
            nTick = false;
            Invoke("NextTick", time);
        }
    }

    /// <summary>
    /// Called by PongHotKeyController for P and F. Clearing running is enough for Update to rewind
    /// on its next frame; the three Off calls start each light group's instandOff timeline.
    /// </summary>
    public void SetOff()
    {
        running = false;

        bars.Off();
        left.Off();
        right.Off();
    }
}
