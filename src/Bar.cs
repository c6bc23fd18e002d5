/*
 * Draws a connecting bar between this object's parent button and the button of that stage's
 * previous stage. Start hides the bar and records whether a previous stage exists; Update then
 * waits one frame before centring, rotating, scaling and revealing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bar : MonoBehaviour
{
    ButtonParent parent;
    int startNo;
    int endNo;
    Image image;
    int init;

    public void SetBlack()
    {
        image = GetComponent<Image>();
        Color color = image.color;
        color.r = color.g = color.b = 0.0f;
        image.color = color;
    }

    void Initialize()
    {
        Vector3 startPos = StageManager.buttons[startNo].transform.position;
        Vector3 endPos = StageManager.buttons[endNo].transform.position;
        transform.position = 0.5f * (startPos + endPos);
        Vector3 diff = endPos - startPos;
        float angle = Vector3.Angle(Vector3.right, diff);
        // Vector3.Angle only returns 0 to 180 degrees, so a negative cross-product z turns
        // clockwise directions into 180 to 360.
        if (Vector3.Cross(Vector3.right, diff).z < 0.0f) angle = 360.0f-angle;
        transform.rotation = Quaternion.Euler(0.0f, 0.0f, angle);

        float length = diff.magnitude;
        float blank = 2.2f * CircleButton.radius * GameManager.screenRate.y;
        float rate = 0.65f;
        // Example: length 10 and blank 2 give 0.65 * 8 = 5.2.
        float glength = rate * (length - blank);
        transform.localScale = new Vector3(glength, 0.1f, 1.0f);

        Color imageColor = image.color;
        imageColor.a = 1.0f;
        image.color = imageColor;
    }

	void Awake ()
    {
        image = GetComponent<Image>();
    }
	
	void Start ()
    {
        parent = GetComponentInParent<ButtonParent>();
        startNo = parent.stageNo;
        endNo = StageNoManager.prevStage[startNo];

        Color imageColor = image.color;
        imageColor.a = 0.0f;
        image.color = imageColor;
        
        // A value of -1 means there is no previous stage, so Update never calls Initialize and the
        // bar stays transparent.
        if (endNo == -1) init = -1;
        else init = 0;
	}
	
	void Update ()
    {
        // Initialize runs on the second Update, after which init reaches 2 and nothing more
        // happens.
        if (init == 0) init++;
        else if (init == 1)
        {
            Initialize();
            init++;
        }
	}
}
