using UnityEngine;

/// <summary>
/// Mapa de niveles: mientras el scroll está activo, arrastrar el ratón mueve la cámara en vertical.
/// </summary>
public class LevelsMap : MonoBehaviour {

    Camera _camera;     // null while scrolling is disabled
    bool _dragging;
    Vector3 _lastMousePosition;

    public void EnableScrolling(Camera camera)
    {
        _camera = camera;
    }

    public void DisableScrolling()
    {
        _camera = null;
    }

    void Update()
    {
        if (_camera == null || !Input.GetMouseButton(0))
        {
            _dragging = false;
            return;
        }
        // The map follows the finger: the camera moves against the drag.
        if (_dragging)
            _camera.transform.position -= new Vector3(0, Input.mousePosition.y - _lastMousePosition.y, 0);
        _lastMousePosition = Input.mousePosition;
        _dragging = true;
    }
}
