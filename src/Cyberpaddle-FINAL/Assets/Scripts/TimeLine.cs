/*
 * Plays a schedule that switches listed objects on or off at set seconds after it starts. Setting
 * start true, as it is by default, records the start time and sets running, and each Update then
 * applies every element whose time has passed. Once elapsed time reaches the largest element time,
 * running stops, loop restarts it on the next frame, and resetAfterFinish turns every listed
 * object back on.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeLine : MonoBehaviour
{
    [System.Serializable]
    public class TimelineElement
    {
        public GameObject obj;
        public float time;
        public bool setActive;
    }

    public List<TimelineElement> timelineElements = new List<TimelineElement>();

    public bool loop = true;

    public bool start = true;
    public bool resetAfterFinish = true;

    float startTime;

    public bool running = false;

    private void Update()
    {
        if(start == true)
        {
            startTime = Time.time;
            start = false;
            running = true;
        }

        float momentTime = Time.time - startTime;

        if (running == true)
        {
            foreach (TimelineElement element in timelineElements)
            {
                if (momentTime >= element.time)
                {
                    // Elements that have already passed are applied again every frame, so for the
                    // same object the one later in the list wins.
                    element.obj.SetActive(element.setActive);
                }
            }
        }

        if (GetHighestTime() <= momentTime && running == true)
        {
            running = false;

            if (loop == true)
            {
                start = true;
            }
            if (resetAfterFinish == true)
            {
                ResetObj();
            }
        }
    }

    float GetHighestTime()
    {
        // With an empty list this stays float.MinValue, so the timeline finishes on its first
        // running frame.
        float highestFloat = float.MinValue;

        foreach (TimelineElement element in timelineElements)
        {
            if(element.time > highestFloat)
            {
                highestFloat = element.time;
            }
        }

        return highestFloat;
    }

    public void ResetObj()
    {
        foreach (TimelineElement element in timelineElements)
        {
                element.obj.SetActive(true);
        }
    }
}
