/*
 * Contract for types that expose a parameterless Initialize step.
 */
namespace OutputCommon.UI
{
    interface ISupportsInitialize
    {
        void Initialize();
    }
}
