// Stand-in for Zenject: [Inject] does nothing here (the game binds nothing and sets each such field in Awake),
// and a MonoInstaller's InstallBindings is called on Awake, as Zenject's scene context would.
using System;
using UnityEngine;

namespace Zenject
{
    public class InjectAttribute : Attribute
    {
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        public abstract void InstallBindings();

        private void Awake()
        {
            InstallBindings();
        }
    }
}
