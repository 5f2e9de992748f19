/*
 * Shows the distance travelled in kilometres and keeps the rounded value in convertedDistance for
 * the score save. The label changes only once the distance exceeds the last shown value plus
 * delayForShow, and it does not change while photo mode pauses the game.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SetLabelDistance : MonoBehaviour
{

    ObscuredInt distance = 0;
    private UILabel label;
    private int old;
    private int oldPlusDelay;
    public ObscuredFloat convertedDistance = 0;

    public static SetLabelDistance obj;

    public int delayForShow = 50;

    void Awake()
    {
        obj = this;
    }
    void Start()
    {
        label = gameObject.GetComponent<UILabel>();

        old = (int)Player.distance;

        label.text = (0).ToString("0.00") + " " + Language.Get("KILOMETER_RANGE");
    }

    void Update()
    {
        if (!changeCameraWithButton.photoModePause)
        {
            // With delayForShow at 50 and 1200 last shown, the next update comes once the distance
            // passes 1250.
            oldPlusDelay = old + delayForShow;
            if (oldPlusDelay < Player.distance)
            {
                distance = (int)Player.distance;
                float kilometres = ((int)distance) / 1000f;

                // Rounds through decimal to two places, so 1263 becomes 1.263 and then 1.26.
                convertedDistance = (float)System.Math.Round((decimal)kilometres, 2);
                old = distance;
                label.text = convertedDistance.ToString("0.00") + " " + Language.Get("KILOMETER_RANGE");
            }
        }
    }
}
