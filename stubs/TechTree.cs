// A plain stand-in of the game's own tech tree: just the skills, items and table that the Bridge recipe names.
using Eco.Gameplay.DynamicValues;
using Eco.Gameplay.Items;
using Eco.Gameplay.Objects;
using Eco.Gameplay.Skills;

namespace Eco.Mods.TechTree
{
    public class BasicCraftingSkill : Skill
    {
        public override string FriendlyName => "Basic Crafting";
    }

    public class BasicCraftingEfficiencySkill : Skill
    {
        public static readonly MultiplicativeStrategy MultiplicativeStrategy = new MultiplicativeStrategy(1f, 0.9f, 0.8f, 0.7f, 0.6f, 0.5f);

        public override string FriendlyName => "Basic Crafting Efficiency";
    }

    public class BasicCraftingSpeedSkill : Skill
    {
        public static readonly MultiplicativeStrategy MultiplicativeStrategy = new MultiplicativeStrategy(1f, 0.8f, 0.7f, 0.6f, 0.5f, 0.4f);

        public override string FriendlyName => "Basic Crafting Speed";
    }

    public class LogItem : Item
    {
        public override string FriendlyName => "Log";
    }

    public class IronIngotItem : Item
    {
        public override string FriendlyName => "Iron Ingot";
    }

    public class CarpentryTableObject : WorldObject
    {
        public override string FriendlyName => "Carpentry Table";
    }
}
