/*
 * SVG file names for tutorial pages. The first group holds I9 tutorial backgrounds, step icons and
 * step images; the second holds the skill assessment tutorial images.
 */
namespace DraveRel.Utilities
{
    /// <summary>
    /// Tutorial Pages Images
    /// </summary>
    public class TutorialImages
    {
        public const string BackgroundI9Tutorial = "Background_I9_Tutorial.svg";
        public const string BackgroundI9Details = "Background_I9_Details.svg";
        /// <summary>
        /// Each I9 step has an icon and a separate content image. Step 1 also has a disabled file,
        /// I9TutorialStep1Disabled.
        /// </summary>
        public const string I9TutorialStep1 = "Tutorials_step_1.svg";
        public const string I9TutorialStep1Content = "Tutorials_step_1_image.svg";
        public const string I9TutorialStep2 = "Tutorials_step_2.svg";
        public const string I9TutorialStep2Content = "Tutorials_step_2_image.svg";
        /// <summary>
        /// I9TutorialWhy uses the file named as the first tutorial image.
        /// </summary>
        public const string I9TutorialWhy = "Tutorials_1st_image.svg";
        public const string I9TutorialStep1Disabled = "Tutorials_step_1_Disabled.svg";
        public const string I9TutorialWhatsNext = "Tutorials_whats_next.svg";

        /*Skill Based Assessment Tutorials*/
        public const string TutorialsPerk1 = "Tutorials_Perk_1.svg";
        /// <summary>
        /// The Perk images are numbered 1 to 4, and the Wait and LastStep images 1 to 3, each in
        /// its own file.
        /// </summary>
        public const string TutorialsPerk2 = "Tutorials_Perk_2.svg";
        public const string TutorialsPerk3 = "Tutorials_Perk_3.svg";
        public const string TutorialsPerk4 = "Tutorials_Perk_4.svg";
        public const string SkillAssessTutorialsHangThigt = "Tutorials_Hang_Thigt_Image.svg";
        public const string SkillAssessTutorialsWait1 = "Tutorials_Wait_1.svg";
        public const string SkillAssessTutorialsWait2 = "Tutorials_Wait_2.svg";
        public const string SkillAssessTutorialsWait3 = "Tutorials_Wait_3.svg";
        public const string SkillAssessTutorialsLastStep1 = "Tutorials_Last_Step_1.svg";
        public const string SkillAssessTutorialsLastStep2 = "Tutorials_Last_Step_2.svg";
        public const string SkillAssessTutorialsLastStep3 = "Tutorials_Last_Step_3.svg";
        /// <summary>
        /// TutorialsFinalStep and TutorialFinalStep differ by one letter but name different files;
        /// the second one ends in _image.
        /// </summary>
        public const string TutorialsFinalStep = "Tutorials_final_step.svg";
        public const string TutorialFinalStep = "Tutorials_final_step_image.svg";
        public const string TutorialThankYou = "Tutorials_final_Thank_you_image.svg";
        public const string TutorialFlow = "Tutorials_flow_image.svg";

    }
}
