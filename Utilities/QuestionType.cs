using System;
namespace DraveRel.Utilities
{
    /// <summary>
    /// Question types
    /// </summary>
    public enum QuestionType
    {
        /// <summary>
        /// Single
        /// </summary>
        Single = 0,

        /// <summary>
        /// Multiple
        /// </summary>
        Multiple,
        SingleSelect = Single,
        MultipleChoice = Single,
        MultiSelect = Multiple,
        MultipleChoiceOptions = 2
    }
}
