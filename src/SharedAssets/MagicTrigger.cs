/*
 * Invokes the Enter event from three places: any trigger entering this collider, the Test
 * context-menu entry, and an on-screen button drawn on every GUI pass.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Events;

public class MagicTrigger : MonoBehaviour
{
    [SerializeField] private UnityEvent Enter;
    [ContextMenu("Test")]
    private void Test()
    {
        OnTriggerEnter(null);
    }
    private void OnTriggerEnter(Collider collision)
    { Enter.Invoke(); }

    private void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 150, 100), "I am a button"))
        {
            // Code to execute when the button is clicked
            print("You clicked the button!");
            Enter.Invoke();

        }
    }
}
