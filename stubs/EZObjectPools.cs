// Small working replacement of the EZObjectPools asset (no registry serves it), written from its
// callers: a pool of inactive copies of a template.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools
{
    public class EZObjectPool : MonoBehaviour
    {
        public GameObject Template;
        public int PoolSize;

        private readonly List<GameObject> objects = new List<GameObject>();

        void Start()
        {
            for (int i = 0; i < PoolSize; i++)
            {
                GameObject copy = (GameObject)Instantiate(Template);
                copy.SetActive(false);
                objects.Add(copy);
            }
        }

        /// <summary>Places and activates a free copy; false when every copy is in use.</summary>
        public bool TryGetNextObject(Vector3 position, Quaternion rotation)
        {
            foreach (GameObject o in objects)
            {
                if (o && !o.activeSelf)
                {
                    o.transform.position = position;
                    o.SetActive(true);
                    return true;
                }
            }
            return false;
        }
    }
}
