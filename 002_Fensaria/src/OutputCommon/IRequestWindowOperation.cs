/*
 * Events asking the hosting window to come forward or close.
 */
using System;
using OutputCommon.UI;

namespace OutputCommon
{
    interface IRequestWindowOperation
    {
        event Action RequestForeground;

        event Action<PluginDialogResult> RequestClose;
    }
}
