using System;

namespace OutputCommon.ValidationRules
{
    /// <summary>
    /// Defines an interface for validating text input.
    /// </summary>
    interface ITextValidationOperation
    {
        /// <summary>
        /// This event is raised when target text is updated.
        /// </summary>
        event EventHandler<TextValidationArgs> RequestUpdateTextValidation;
    }
}
