/*
 * Describes a quest as a tree of mapped objects: a Quest holds a name, sub-quests and rewards, and
 * each sub-quest holds value objectives. Each class registers key names with getter lambdas in
 * AddMappings, and the nested array types register their own keys in turn.
 */
using Evrario;

namespace LanneVik
{
	public class Quest : ServerObjectDocument
	{
		protected override void AddMappings()
		{
			// Only Quest calls the base first, keeping whatever mappings its base class registers.
			base.AddMappings();
			// The lambda reads the field when invoked, so it yields the current value rather than
			// the value at registration.
			base.AddMapping<string>("name", () => this.name, false);
			base.AddMapping<Quest.SubQuest[]>("sub_quests", () => this.subQuests, false);
			base.AddMapping<Quest.Reward[]>("rewards", () => this.rewards, false);
		}

		public string name;

		public Quest.SubQuest[] subQuests;

		public Quest.Reward[] rewards;

		public class Reward : ServerObjectBase
		{
			protected override void AddMappings()
			{
				base.AddMapping<int>("reward_amount", () => this.rewardAmount, false);
				base.AddMapping<string>("reward_type", () => this.rewardType, false);
			}

			public int rewardAmount;

			public string rewardType;
		}

		public class ValueObjective : ServerObjectBase
		{
			protected override void AddMappings()
			{
				base.AddMapping<string>("description", () => this.description, false);
				base.AddMapping<string>("generated_id", () => this.generatedId, false);
				base.AddMapping<string>("objective", () => this.objective, false);
				base.AddMapping<string>("comparator", () => this.comparator, false);
				// The key "value" maps the field objectValue, so renaming the field must not
				// change the key.
				base.AddMapping<int>("value", () => this.objectValue, false);
				base.AddMapping<bool>("accumulates", () => this.accumulates, false);
			}

			public string description;

			public string generatedId;

			public string objective;

			public string comparator;

			public int objectValue;

			public bool accumulates;
		}

		public class SubQuest : ServerObjectBase
		{
			protected override void AddMappings()
			{
				base.AddMapping<string>("description", () => this.description, false);
				base.AddMapping<string>("generated_id", () => this.generatedId, false);
				// The key is spelled "values_objectives" while the field is valueObjectives.
				base.AddMapping<Quest.ValueObjective[]>("values_objectives", () => this.valueObjectives, false);
			}

			public string description;

			public string generatedId;

			public Quest.ValueObjective[] valueObjectives;
		}
	}
}
