/*
 * One skill of the skill screen: its name, description, the kind of bonus it gives and the text of
 * each rank. LevelText[0] is the value with no points spent, LevelText[1] to [5] the five ranks.
 * Utils builds the eleven skills of each tree; SkillSelectScreen shows them.
 */
namespace Dig.Common
{
	public class SkillDefinition
	{
		public string SkillName;
		public string SkillDescription;
		public string SkillType;
		public string[] LevelText;

		public SkillDefinition(string skillName, string skillDescription, string skillType, string rank0, string rank1, string rank2, string rank3, string rank4, string rank5)
		{
			SkillName = skillName;
			SkillDescription = skillDescription;
			SkillType = skillType;
			LevelText = new string[] { rank0, rank1, rank2, rank3, rank4, rank5 };
		}
	}
}
