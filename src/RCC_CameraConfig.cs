using UnityEngine;

/// <summary>
/// RCC Car Config Settings. Applies current distance and height vectors to the camera.
/// </summary>
[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Auto Camera Config")]
public class RCC_CameraConfig : MonoBehaviour {

    private Bounds combinedBounds;

    public bool automatic = true;
    public float distance = 10f;
    public float height = 7f;

    private void Awake() {

        if(automatic){

            // The root is zeroed because Renderer.bounds is world-space and axis-aligned, so a
            // rotated vehicle would report larger extents; the saved rotation is put back
            // afterwards.
            Quaternion oldRot = transform.rotation;
            // Ensure we don't have any extra rotation on the root
            transform.rotation = Quaternion.identity;

            // The extent is half the vehicle's size: twice it keeps the camera clear of the body.
            distance = MaxBoundsExtent(transform) * 2f;
            height = MaxBoundsExtent(transform);

            // Keeps the camera at least one unit high when renderers are tiny or absent.
            if(height < 1f)
                height = 1f;

            transform.rotation = oldRot;

        }

    }

    /// <summary>
    /// Sets the camera settings.
    /// </summary>
    public void SetCameraSettings() {

        RCC_Camera camera = FindObjectOfType<RCC_Camera>();

        if (!camera)
            return;

        camera.TPSDistance = distance;
        camera.TPSHeight = height;

    }

    public static float MaxBoundsExtent(Transform obj) {

        Renderer[] renders = obj.GetComponentsInChildren<Renderer>();
        Bounds bounds = new Bounds();
        bool initBounds = false;
        foreach (Renderer r in renders) {
            // Trails and particles are skipped because their bounds change with emitted effects,
            // not the vehicle body.
            if (!(r is TrailRenderer) && !(r is ParticleRenderer) && !(r is ParticleSystemRenderer)) {
                if (!initBounds) {
                    initBounds = true;
                    bounds = r.bounds;
                } else {
                    bounds.Encapsulate(r.bounds);
                }
            }
        }

        // With no counted renderer, bounds stays default and this returns 0.
        float max = Mathf.Max(bounds.extents.x, bounds.extents.y, bounds.extents.z);
        return max;
    }

}
