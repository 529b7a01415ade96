/// <summary>
/// Paths of the app's own images and sounds.
/// </summary>
public static class system
{
    /// <summary>
    /// Each card image has a selected counterpart. Both live under sys_images as png.
    /// </summary>
    public const string precheck_card = "sys_images/precheck_card.png";
    public const string precheck_card_selected = "sys_images/precheck_card_selected.png";
    public const string studycheck_card = "sys_images/studycheck_card.png";
    public const string studycheck_card_selected = "sys_images/studycheck_card_selected.png";
    /// <summary>
    /// The second and third study check sets put their number at the end of the name, after
    /// "selected" as well: set 3 is studycheck_card3 and studycheck_card_selected3.
    /// </summary>
    public const string studycheck_card2 = "sys_images/studycheck_card2.png";
    public const string studycheck_card_selected2 = "sys_images/studycheck_card_selected2.png";
    public const string studycheck_card3 = "sys_images/studycheck_card3.png";
    public const string studycheck_card_selected3 = "sys_images/studycheck_card_selected3.png";
    /// <summary>
    /// Quiz images cover the item, correct and incorrect marks, and the answer.
    /// </summary>
    public const string quiz_item = "sys_images/quiz_item.png";
    public const string quiz_correct = "sys_images/quiz_correct.png";
    public const string quiz_incorrect = "sys_images/quiz_incorrect.png";
    public const string quiz_answer = "sys_images/quiz_answer.png";
    public const string replaybutton = "sys_images/replaybutton.png";
    /// <summary>
    /// The sound effects are mp3 files in sys_audios, a separate folder from the images.
    /// </summary>
    public const string effect_typing = "sys_audios/effect_typing.mp3";
    public const string effect_correct = "sys_audios/effect_correct.mp3";
    public const string effect_incorrect = "sys_audios/effect_incorrect.mp3";
}
