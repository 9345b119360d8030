/// <summary>
/// Kind of an experience step. A step is made from its content's ContentType, so the shared values
/// keep ContentType's numbers; Obj3D takes MediaContentType's 8 and Gallery, which only the paired
/// gallery step uses, takes 12, a value ContentType leaves unused.
/// </summary>
public enum ExperienceStepType
{
    Image = 1,
    Video = 2,
    Url = 5,
    WebLocal = 6,
    Youtube = 7,
    Obj3D = 8,
    Bundle = 10,
    CydaVel = 11,
    Gallery = 12,
    FentaRenExperienceGroup = 16
}
