using System;

[Serializable]
public class ServiceTests
{
	/// <summary>
	/// Test case description.
	/// </summary>
	public String TestDescription;
	public String ExperienceDescriptor;
}
