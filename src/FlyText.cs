/*
 * Floating text made of two MyTextMesh layers: a main layer and a copy shifted down and to the
 * left behind it. The constructors differ in font, size and colour, and in how the shift is
 * scaled; the last two take a world position directly. Each update call moves the pair while
 * timeLimit is positive. It grows them until timeLimit reaches zero and then fades them, setting
 * isRemove when the fade ends or when the optional time countdown reaches zero. close disposes
 * both meshes.
 */
using UnityEngine;

public class FlyText
{
    public FlyText(GameObject objBG, string text, float x, float y, int time)
    {
        this.text = text;
        this.textMesh[0] = new MyTextMesh(objBG, text, 50, 0xFFFFFF, -3, MyFont.fontBREESERIF);
        this.textMesh[0].setPosition(x - this.textMesh[0].w / 2f, y);
        this.textMesh[1] = new MyTextMesh(objBG, text, 50, 0x300000, -4, MyFont.fontBREESERIF);
        // The shift scales with MyCanvas.perZoom, so the gap stays in proportion at any zoom; for
        // example, perZoom 1.5 gives a 3-unit shift on each axis.
        this.textMesh[1].setPosition(x - this.textMesh[1].w / 2f - 2f * MyCanvas.perZoom, y - 2f * MyCanvas.perZoom);
        // Only the lifetime is set here. timeLimit stays -1, so update skips movement and, because
        // timeLimit is never 0, grows the text on every call until time reaches 0 instead of
        // fading it.
        this.time = time;
    }

    public FlyText(GameObject objBG, string text, float x, float y, int time, int size, int color)
    {
        this.text = text;
        this.textMesh[0] = new MyTextMesh(objBG, text, 80, color, -3, MyFont.fontBREESERIF);
        this.textMesh[0].textMesh.fontSize = size;
        this.textMesh[0].textMesh.fontStyle = FontStyle.Bold;
        this.textMesh[0].setPosition(x - this.textMesh[0].w / 2f, y);
        this.textMesh[1] = new MyTextMesh(objBG, text, 80, 0xEAFF00, -4, MyFont.fontBREESERIF);
        this.textMesh[1].textMesh.fontSize = size;
        this.textMesh[1].textMesh.fontStyle = FontStyle.Bold;
        this.textMesh[1].setPosition(x - this.textMesh[0].w / 2f - 3f * MyCanvas.perZoom, y - 3f * MyCanvas.perZoom);
        // The duration goes to timeLimit, not time, so time stays -1 and removal comes only from
        // the fade.
        this.timeLimit = time;
    }

    public FlyText(GameObject objBG, string text, Vector3 pos, int time, int size, int color, int colorBg, bool isSpecial)
    {
        this.text = text;
        this.isSpecial = isSpecial;
        this.textMesh[0] = new MyTextMesh(objBG, text, 100, color, -3, MyFont.fontShow);
        this.textMesh[0].textMesh.fontSize = size;
        this.textMesh[0].textMesh.fontStyle = FontStyle.Bold;
        this.textMesh[0].setPosition(pos);
        this.textMesh[1] = new MyTextMesh(objBG, text, 100, colorBg, -4, MyFont.fontShow);
        this.textMesh[1].textMesh.fontSize = size;
        this.textMesh[1].textMesh.fontStyle = FontStyle.Bold;
        // A fixed world-space shift of 0.015 on x and y, not scaled by zoom.
        this.textMesh[1].setPosition(pos + new Vector3(-0.015f, -0.015f, 0f));
        this.timeLimit = time;
    }

    public FlyText(GameObject objBG, string text, Vector3 pos, int time, int size, int color, int colorBg, bool isSpecial, Font font)
    {
        this.text = text;
        this.isSpecial = isSpecial;
        this.textMesh[0] = new MyTextMesh(objBG, text, 100, color, -3, font);
        this.textMesh[0].textMesh.fontSize = size;
        this.textMesh[0].textMesh.fontStyle = FontStyle.Bold;
        this.textMesh[0].setPosition(pos);
        this.textMesh[1] = new MyTextMesh(objBG, text, 100, colorBg, -4, font);
        this.textMesh[1].textMesh.fontSize = size;
        this.textMesh[1].textMesh.fontStyle = FontStyle.Bold;
        this.textMesh[1].setPosition(pos + new Vector3(-0.015f, -0.015f, 0f));
        this.timeLimit = time;
    }

    public void update()
    {
        // A time of -1 means no lifetime; any other value counts down and removes the text when it
        // reaches exactly 0.
        if (this.time != -1)
        {
            this.time--;
        }
        // Movement phase: both layers shift by (dx, dy) on each call, and each component drops by
        // 0.01 while positive; negative components keep their value and move the text at a
        // constant rate.
        if (this.timeLimit > 0)
        {
            for (int i = 0; i < 2; i++)
            {
                this.textMesh[i].obj.transform.position += new Vector3(this.dx, this.dy, 0f);
            }
            if (this.timeLimit > 0)
            {
                this.timeLimit--;
            }
            if (this.dx > 0f)
            {
                this.dx -= 0.01f;
            }
            if (this.dy > 0f)
            {
                this.dy -= 0.01f;
            }
        }
        // While timeLimit is nonzero, each call enlarges both layers by 0.04 on x and y; once it
        // is 0, alpha drops by 0.03 per call. With timeLimit 30 the text grows for 29 calls and
        // starts fading on the 30th; from alpha 1 the fade takes about 34 calls.
        if (this.textMesh[0].textMesh.color.a >= 0f)
        {
            for (int i = 0; i < 2; i++)
            {
                if (this.timeLimit == 0)
                {
                    this.textMesh[i].textMesh.color = new Color(this.textMesh[i].textMesh.color.r, this.textMesh[i].textMesh.color.g, this.textMesh[i].textMesh.color.b, this.textMesh[i].textMesh.color.a - 0.03f);
                }
                else
                {
                    this.textMesh[i].obj.transform.localScale = new Vector3(this.textMesh[i].obj.transform.localScale.x + 0.04f, this.textMesh[i].obj.transform.localScale.y + 0.04f, this.textMesh[i].obj.transform.localScale.z + 0.02f);
                }
            }
            // Removal depends on the main layer's alpha alone.
            if (this.textMesh[0].textMesh.color.a <= 0f)
            {
                this.isRemove = true;
            }
        }
        if (this.time == 0)
        {
            this.isRemove = true;
        }
    }

    public void close()
    {
        for (int i = 0; i < 2; i++)
        {
            this.textMesh[i].close();
        }
    }

    private string text;

    /// <summary>
    /// Index 0 is the main layer and index 1 the shifted backing; update and close touch both.
    /// </summary>
    private MyTextMesh[] textMesh = new MyTextMesh[2];

    /// <summary>
    /// -1 turns the lifetime countdown off.
    /// </summary>
    private int time = -1;

    /// <summary>
    /// Positive means movement and growth calls remain, 0 means fading, and -1 means growth without
    /// movement.
    /// </summary>
    private int timeLimit = -1;

    public bool isRemove;

    public bool isSpecial;

    /// <summary>
    /// Public and 0 by default; it decays toward zero while positive.
    /// </summary>
    public float dx;

    public float dy;
}
