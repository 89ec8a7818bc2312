/*
 * Maps each security question to the sentence shown for it. Through TextConverter, a value without
 * an entry converts to an empty string. Text that matches no sentence exactly converts back to the
 * enum's default value. For example, "In what city were you born?" converts back to CityBorn.
 */
using System.Collections.Generic;
using DraveRel.Enums;

namespace DraveRel.Converter.I9
{
    public class I9SecurityQuestionToStringConverter : TextConverter<I9SecurityQuestionEnum>
    {
        public I9SecurityQuestionToStringConverter() : base(new Dictionary<I9SecurityQuestionEnum, string>
        {
            { I9SecurityQuestionEnum.MothersName, "What is your mother's first name?" },
            { I9SecurityQuestionEnum.FathersName, "What is your father's first name?" },
            { I9SecurityQuestionEnum.CityBorn, "In what city were you born?" },
            { I9SecurityQuestionEnum.BDayOfSon, "What is your son's birthday?" },
            { I9SecurityQuestionEnum.BDayOfDaughter, "What is your daughter's birthday?" },
        })
        { }
    }
}
