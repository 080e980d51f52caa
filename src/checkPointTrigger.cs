/*
 * Advances the CPController route when the player enters a checkpoint; at the last one it shows
 * the UI camera and the level select.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class checkPointTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        // Checked before the tag, so any collider entering while CPCounter is 0 starts the bot.
        if (CPController.Instance.CPCounter == 0)
        {
            BotLoader.Instance.EnableBot();            
        }
        if (other.GetComponentInParent<Transform>().tag == "Player")
        {
            if (CPController.Instance.CPCounter < CPController.Instance.CheckPoints.Length-1)
            {
            CPController.Instance.NextCP();
            }
            else
            {
            CPController.Instance.UICAM.SetActive(true);
            MenuManager.Instance.LevelSelect();
            }
        }
    }
}
