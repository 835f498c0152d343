/*
 * Builds sprites out of atlasTexture from a JSON sprite-sheet description, then cycles the
 * attached Image through them at m_fps. GetData fills ALLSP and, in parallel, uprightFlags: 0 for
 * frames stored rotated in the atlas, 1 otherwise. Start and Update turn the object 90 degrees
 * about Z for rotated frames while keeping its own x and y tilt. Start parses the sheet before the
 * first frame is shown, and Play restarts from frame 0 and activates the object.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Image))]
public class FrameAnimationUgui : MonoBehaviour
{
    public TextAsset spriteSheetAsset;

    public bool m_play;                 //是否播放
    public int m_fps = 5;               //动画播放速度
    public bool m_loop = true;          //是否循环
    public Texture2D atlasTexture;
    string sheetText="";     //所以字符数据

    [SerializeField]
    private List<Sprite> ALLSP = new List<Sprite>();

    private List<int> uprightFlags= new List<int>();

    private float m_delta;                //每帧时间
    protected int m_frame;                  //当前初始值第几帧开始
    private int m_frame_count;
    private Image image;
    private float tiltX;
    private float tiltY;
    Rect frameRect;

    void Start()
    {
        Reader(spriteSheetAsset);
        image = GetComponent<Image>();
        // ALLSP must hold at least one sprite here, either from the sheet or from the inspector
        // list.
        image.sprite = ALLSP[0];
        image.SetNativeSize();
        // The object's own x and y tilt, kept through every frame rotation.
        tiltX = transform.rotation.eulerAngles.x;
        tiltY = transform.rotation.eulerAngles.y;

        // If inspector sprites and parsed frames are mixed, the counts differ and rotation is
        // never applied.
        if (uprightFlags.Count == ALLSP.Count) {
            if (uprightFlags[0] == 0) { transform.rotation = Quaternion.Euler (tiltX, tiltY, 90); }
            if (uprightFlags[0] == 1) { transform.rotation = Quaternion.Euler (tiltX, tiltY, 0); }
        }

        // The frame count is fixed once here, so sprites added later are not played.
        m_frame_count = ALLSP.Count;

    }
    public void Play()
    {
        m_play = true;
        m_frame = 0;
        gameObject.SetActive (true);
    }
    void Update()
    {
        if (m_play&&m_fps>0)
        {
            m_delta += Time.deltaTime;
            float delta = 1.0f / m_fps;
            if (delta < m_delta)
            {
                m_delta = (delta > 0) ? (m_delta - delta) : 0;
                m_frame++;
                // Wrapping shows frame 0 again, and with m_loop off playback stops there. For 3
                // frames, index 2 advances to 3, resets to 0 and displays the first sprite.
                if (m_frame >= m_frame_count)
                {
                    m_frame = 0;
                    m_play = m_loop;
                }

                image.sprite = ALLSP[m_frame];
                image.SetNativeSize();
                if (uprightFlags.Count == ALLSP.Count)
                {
                    
                    if (uprightFlags[m_frame] == 0) { transform.rotation = Quaternion.Euler(tiltX, tiltY, 90); }
                    if (uprightFlags[m_frame] == 1) { transform.rotation = Quaternion.Euler(tiltX, tiltY, 0); }
                }
            }
        }
    }

    private void Reader(TextAsset sheet)
    {
        if (sheet)
        {
            sheetText = sheet.text;
            GetData(sheetText);
        }
    }

    private void GetData(string sheetText)
    {
        JsonData jd = JsonMapper.ToObject(sheetText);

        // The atlas height flips the sheet's top-down y into the bottom-up rect that Sprite.Create
        // expects.
        int width =(int)jd["meta"]["size"]["w"];
        int height = (int)jd["meta"]["size"]["h"];
        for (int i = 0; i < jd["frames"].Count; i++)
        {
            int x =(int)jd["frames"][i]["frame"]["x"] ;
            int y = (int)jd["frames"][i]["frame"]["y"];
            int w = (int)jd["frames"][i]["frame"]["w"];
            int h = (int)jd["frames"][i]["frame"]["h"];
            int offsetX = (int)jd["frames"][i]["spriteSourceSize"]["x"];
            int offsetY = (int)jd["frames"][i]["spriteSourceSize"]["y"];

            if ((bool)jd["frames"][i]["rotated"])
            {
                uprightFlags.Add(0);
                // A rotated frame occupies h by w pixels in the atlas. With height 512, y 10, w 40
                // and h 20, the rect is (x, 462, 20, 40).
                frameRect = new Rect(x, height - y - w, h, w);
             }
            if (!(bool)jd["frames"][i]["rotated"])
            {
                uprightFlags.Add(1);
                frameRect = new Rect(x, height - y - h, w, h);
            }
            // The source offset moves the pivot by its share of the atlas size.
            Vector2 pivot =new Vector2 (0.5f+(float)offsetX/width, 0.5f+(float)offsetY/height);
            // Each sprite uses 100 pixels per unit. An offsetX of 8 on a 256-wide atlas gives a
            // pivot x of 0.53125.
            ALLSP.Add(Sprite.Create(atlasTexture, frameRect, pivot, 100));
        }

    }
}
