using UnityEngine;

/// <summary>
/// Holds no behaviour yet; Update does nothing each frame.
/// </summary>
[System.Serializable]
public class Ball2D : MonoBehaviour
{

    // Update is called once per frame
    public void Update()
    {

    }
}
