/*
 * A Zenject installer that registers no bindings.
 */
using Zenject;

public class GameInstaller : MonoInstaller
{
    public override void InstallBindings()
    {

    }
}
