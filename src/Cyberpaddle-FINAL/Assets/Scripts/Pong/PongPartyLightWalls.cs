/*
 * Gives PongPartyMode control of one wall of party lights: five light objects switched by index
 * and six TimeLine references, each animation method only setting start on its TimeLine.
 * PongPartyMode holds two of these, left and right.
 */
using UnityEngine;

public class PongPartyLightWalls : MonoBehaviour
{
    public TimeLine instandOn;
    public TimeLine instandOff;

    public TimeLine waveOn;
    public TimeLine waveOff;

    public TimeLine reversedWave;
    public TimeLine wave;

    public GameObject light0;
    public GameObject light1;
    public GameObject light2;
    public GameObject light3;
    public GameObject light4;

    // Update is called once per frame
    void Update()
    {
        
    }

    public void On()
    {
        instandOn.start = true;
    }

    public void Off()
    {
        instandOff.start = true;
    }

    public void WaveOn()
    {
        waveOn.start = true;
    }

    public void WaveOff()
    {
        waveOff.start = true;
    }

    public void Wave()
    {
        wave.start = true;
    }

    public void ReversedWave()
    {
        reversedWave.start = true;
    }

    /// <summary>
    /// Only indices 0 to 4 switch a light; PongPartyMode steps one lit index through this range and
    /// turns the previous one off itself.
    /// </summary>
    public void SetLightOn(int num)
    {
        if (num == 0)
            light0.SetActive(true);
        if (num == 1)
            light1.SetActive(true);
        if (num == 2)
            light2.SetActive(true);
        if (num == 3)
            light3.SetActive(true);
        if (num == 4)
            light4.SetActive(true);
    }

    /// <summary>
    /// Out-of-range indices are ignored, as in SetLightOn.
    /// </summary>
    public void SetLightOff(int num)
    {
        if (num == 0)
            light0.SetActive(false);
        if (num == 1)
            light1.SetActive(false);
        if (num == 2)
            light2.SetActive(false);
        if (num == 3)
            light3.SetActive(false);
        if (num == 4)
            light4.SetActive(false);
    }
}
