/*
 * Cycles a UI Image through m_spriteList at m_fps frames per second, starting on Start and
 * restarting from the first sprite on Play. Update adds up elapsed time and steps one sprite per
 * interval. Past the last sprite it wraps to index 0 and keeps playing only while m_loop is true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EmojiAnimation : Image
{
    public int m_fps = 5;
    public bool m_loop = true;

    [SerializeField]
    public List<Sprite> m_spriteList = new List<Sprite>();

    private bool  m_play   = false;
    private int   m_curIndex = 0;
    private float m_delta = 0f;

    protected override void Start()
    {
        base.Start();
        this.SetNativeSize();
        this.m_play = true;
    }

    public void Play()
    {
        this.m_curIndex = 0;
        this.m_play = true;
    }

    void Update()
    {
        if (this.m_play && this.m_fps > 0)
        {
            // An empty list leaves the image untouched while playback stays on.
            if (this.m_spriteList.Count <= this.m_curIndex)
            {
                return;
            }

            this.m_delta += Time.deltaTime;
            float delta = 1.0f / m_fps;
            if (delta < this.m_delta)
            {
                // The overshoot past one interval is carried over, so at 5 fps (0.2 s) a 0.25 s
                // total steps once and keeps 0.05 s.
                this.m_delta = (delta > 0) ? this.m_delta - delta : 0f;
                if (++this.m_curIndex >= this.m_spriteList.Count)
                {
                    this.m_curIndex = 0;
                    this.m_play = this.m_loop;
                }
                this.sprite = this.m_spriteList[this.m_curIndex];
                this.SetNativeSize();
            }
        }
    }
}
