using UnityEngine;

/// <summary>
/// Camera view 3: follows as view 1 does, with the offset and damping set on it in the scene.
/// </summary>
public class CamSmoothFollow_3 : CamSmoothFollow
{
}
