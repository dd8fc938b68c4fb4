/*
 * Title and description input contract: editable values, their label texts, a required marker,
 * character limits and a description limit indicator.
 */
using System.ComponentModel;

namespace OutputCommon.UI
{
    interface ITitleAndDescriptionViewModel
    {
        int MaxTitleChars { get; }

        string Title { get; set; }

        string TitleText { get; }

        string Required { get; }

        int MaxDescriptionChars { get; }

        string Description { get; set; }

        string DescriptionText { get; }

        string DescriptionLimitIndicator { get; }
    }
}
