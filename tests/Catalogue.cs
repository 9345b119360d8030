/// <summary>Ids of the stubs/Server catalogue that the tests use.</summary>
public static class Catalogue
{
    public const long ImageExperience = 101;
    public const string Channel = "showcase";
    public const long ChannelGroup = 201;
}
