/*
 * Centers an orthographic camera on a point and zooms in, saving the old position and size so that
 * Remove can restore them and destroy the component.
 */
using UnityEngine;
using System;

namespace BattleSystem.Component
{
    /// <summary>
    /// 能量大招镜头: 镜头移到敌人中心并拉近, Remove时还原
    /// </summary>
    public class SwitchCamera : MonoBehaviour
    {
        private static float ZoomScale = 0.8f;
        private Camera _camera;
        private Vector3 _oldPosition;
        private float _oldSize;

        public void Init(Vector3 center, Camera camera, Action<float> callBack)
        {
            _camera = camera;
            _oldPosition = camera.transform.localPosition;
            _oldSize = camera.orthographicSize;
            // z is kept, so the camera's depth is unchanged.
            camera.transform.localPosition = new Vector3(center.x, center.y, _oldPosition.z);
            // A factor of 0.8 of the old size zooms in, so a size of 5 becomes 4; the callback
            // receives that factor.
            camera.orthographicSize = _oldSize * ZoomScale;
            if (callBack != null)
            {
                callBack(ZoomScale);
            }
        }

        public void Remove()
        {
            // Restores the camera only if Init ran.
            if (_camera != null)
            {
                _camera.transform.localPosition = _oldPosition;
                _camera.orthographicSize = _oldSize;
            }
            Destroy(this);
        }
    }
}
