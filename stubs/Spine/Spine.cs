// Stand-in for the Spine animation runtime (Spine, Spine.Unity): not the real runtime. A skeleton
// is a list of bones with world positions and rotations; nothing is animated or drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Bone
    {
        public readonly string Name;
        public float WorldX;
        public float WorldY;
        public float WorldRotationX;

        public Bone(string name)
        {
            Name = name;
        }
    }

    public class Skeleton
    {
        public readonly List<Bone> Bones = new List<Bone>();

        public Bone FindBone(string boneName)
        {
            return Bones.Find(bone => bone.Name == boneName);
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Skeleton skeleton = new Skeleton();
        public float timeScale = 1;
    }

    public static class SkeletonExtensions
    {
        /// <summary>
        /// The bone's position in world space, its skeleton drawn at that transform.
        /// </summary>
        public static Vector3 GetWorldPosition(this Bone bone, Transform transform)
        {
            return transform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0));
        }

        public static Quaternion GetQuaternion(this Bone bone)
        {
            return Quaternion.Euler(0, 0, bone.WorldRotationX);
        }
    }
}
