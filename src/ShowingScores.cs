using UnityEngine;

/// <summary>
/// Purchases set update after changing the points; the next frame the points display
/// (CurrencyUpdater) reads them again.
/// </summary>
public class ShowingScores : MonoBehaviour
{
    public static bool update;

    void Update()
    {
        if (update)
        {
            update = false;
            CurrencyUpdater.obj.SetNewScore(string.Empty);
        }
    }
}
