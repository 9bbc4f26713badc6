// Stand-in for the Unity engine, not Unity's code: plain physics of points that fall onto the tops of boxes.
namespace UnityEngine
{
    public enum ForceMode { Impulse, Acceleration }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Collision { }

    // A box of localScale around its position, on an object without a Rigidbody
    public class BoxCollider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 linearVelocity, angularVelocity;
        internal List<BoxCollider> touching = new List<BoxCollider>();

        public void AddForce(Vector3 force, ForceMode mode) => linearVelocity += mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Boxes().Any(box => (layerMask & 1 << box.gameObject.layer) != 0 && Outside(box, position).magnitude <= radius);

        // One fixed step: gravity, movement, and a stop on the top of a box fallen onto
        internal static void Simulate()
        {
            float step = Time.fixedDeltaTime;
            foreach (Rigidbody body in Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
            {
                float before = body.transform.position.y;
                body.linearVelocity += gravity * step;
                Vector3 position = body.transform.position + body.linearVelocity * step;
                List<BoxCollider> touching = Boxes().Where(box => Outside(box, new Vector3(position.x, box.transform.position.y, position.z)).magnitude == 0
                    && before >= Top(box) && position.y < Top(box)).ToList();
                foreach (BoxCollider box in touching)
                {
                    position.y = Top(box);
                    body.linearVelocity.y = 0;
                }
                body.transform.position = position;
                foreach (BoxCollider box in touching.Except(body.touching))
                {
                    // The callback always gets a Collision argument, so an OnCollisionEnter
                    // declared with no parameter throws and is logged as an error, unlike Unity,
                    // which accepts both forms.
                    body.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Engine.Call(b, "OnCollisionEnter", new Collision()));
                }
                body.touching = touching;
            }
        }

        static IEnumerable<BoxCollider> Boxes() =>
            Engine.objects.Where(o => o.activeSelf && o.GetComponent<Rigidbody>() == null).Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null);

        static float Top(BoxCollider box) => box.transform.position.y + box.transform.localScale.y / 2;

        // How far a point lies outside the box on each axis
        static Vector3 Outside(BoxCollider box, Vector3 point)
        {
            Vector3 centre = box.transform.position, size = box.transform.localScale;
            return new Vector3(Gap(point.x, centre.x, size.x), Gap(point.y, centre.y, size.y), Gap(point.z, centre.z, size.z));
        }

        static float Gap(float point, float centre, float size) => MathF.Max(MathF.Abs(point - centre) - size / 2, 0);
    }
}
