/// <summary>
/// The pool a recruit preview lists, as RecruityPreviewTemplateVO.recruitType: the item draws' low pool or the
/// diamond draws' high pool.
/// </summary>
public enum RecruitPreviewType
{
    LowType = 1,
    HighType = 2,
}
