using UnityEngine;

public class HideMouse : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The cursor is only hidden, not locked, so it can still move.
        Cursor.visible = false;
    }
}
