// Stands in for Unity's Camera: orthographic; the screen (Screen.width x Screen.height) shows
// 2*orthographicSize world units of height around the camera's position.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 100f;

        /// <summary>The first active, enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.ActiveObjects())
                {
                    Camera c = go.tag == "MainCamera" ? go.GetComponent<Camera>() : null;
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        private float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (position.x * 2f / Screen.width - 1f) * HalfWidth,
                c.y + (position.y * 2f / Screen.height - 1f) * orthographicSize, c.z), new Vector3(0f, 0f, 1f));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(((position.x - c.x) / HalfWidth + 1f) * Screen.width / 2f,
                ((position.y - c.y) / orthographicSize + 1f) * Screen.height / 2f, position.z - c.z);
        }
    }
}
