/*
 * Shows activated and mastered skill percentages on two sliders with matching labels, styled
 * right-to-left for Arabic or left-to-right for English. FillData first uses ResetValue to set the
 * labels to zero and the sliders to 0, then sets the total label to 100%. It then copies the
 * activated and mastered values into the sliders and builds each label from its slider value.
 * CheckLanguage is the shared helper that picks the Arabic or English string and the alignment.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillProgressController : MonoBehaviour {
    public Slider ActiveSkillProgress, MasterdSkillProgress;
    public Text ActiveSkillName, MasterdSkillName,totalSkills;
    private SkillProgressEntity skillProgress = new SkillProgressEntity();
 
    
    void OnEnable () {
    }
    public void FillData(SkillProgressEntity skill)
    {
        skillProgress = new SkillProgressEntity();
        // The stored entity is the caller's object, not a copy.
        skillProgress = skill;
        ResetValue();
        //Add Slider Top Skills
        CheckLanguage(totalSkills, "الكليّ " + 100 + "%", "Total " + 100 + "%");
        if(skillProgress.activatedSkill.ToString()!="null")
        {
            // The label is built from the slider value after the slider clamps it to its range;
            // for example, 75 on a 0 to 100 slider shows "Activated 75%".
            ActiveSkillProgress.value = skillProgress.activatedSkill;
            ActiveSkillProgress.direction = Translater.IsArabic ? Slider.Direction.RightToLeft : Slider.Direction.LeftToRight;
        }
        // A non-negative value gets a percent sign, while a negative value is shown without one.
        if(ActiveSkillProgress.value>=0)
        {
            CheckLanguage(ActiveSkillName, "المفعّل " + ActiveSkillProgress.value + "%", "Activated " + ActiveSkillProgress.value + "%");
        }else
        {
            CheckLanguage(ActiveSkillName, "المفعّل " + ActiveSkillProgress.value, "Activated " + ActiveSkillProgress.value );
        }

        //Add Mastered 
        if (skillProgress.activatedSkill.ToString() != "null")
        {
            MasterdSkillProgress.value = skillProgress.masteredSkill;
            MasterdSkillProgress.direction = Translater.IsArabic ? Slider.Direction.RightToLeft : Slider.Direction.LeftToRight;
        }
        if (MasterdSkillProgress.value >= 0)
        {
            CheckLanguage(MasterdSkillName, "المتقن " + MasterdSkillProgress.value + "%", "Mastered " + MasterdSkillProgress.value + "%");
        }
        else
        {
            CheckLanguage(MasterdSkillName, "المتقن " + MasterdSkillProgress.value , "Mastered " + MasterdSkillProgress.value );
        }


    }
    public void ResetValue()
    {
        // After a reset the labels show 0 without a percent sign.
        CheckLanguage(totalSkills, "الكليّ " + 0 + "", "Total " + 0 + "");
        CheckLanguage(ActiveSkillName, "المفعّل " + 0 + "", "Activated " + 0 + "");
        CheckLanguage(MasterdSkillName, "المتقن " + 0 + "", "Mastered " + 0 );
        ActiveSkillProgress.value = 0;
        ActiveSkillProgress.direction = Translater.IsArabic ? Slider.Direction.RightToLeft : Slider.Direction.LeftToRight;
        MasterdSkillProgress.value =0;
        MasterdSkillProgress.direction = Translater.IsArabic ? Slider.Direction.RightToLeft : Slider.Direction.LeftToRight;



    }
    private void CheckLanguage(Text txt, string arabic, string english)
    {
        if (Translater.IsArabic)
        {

            ArabicFixer.CheckLanguage(txt, string.Empty, 5, false, true, false);
            // Arabic text goes through ArabicFixer.Fix with two extra arguments, while English
            // text is assigned as it is.
            txt.text = ArabicFixer.Fix(arabic, true, false);
            txt.alignment = TextAnchor.MiddleRight;
        }
        else
        {
            ArabicFixer.CheckLanguage(txt, string.Empty, 4, false, true, false);
            txt.text =english;
            txt.alignment = TextAnchor.MiddleLeft;
        }
    }


}
