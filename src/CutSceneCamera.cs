/// <summary>
/// The warm-up camera: it follows target as SmoothFollow does.
/// </summary>
public class CutSceneCamera : SmoothFollow {
}
