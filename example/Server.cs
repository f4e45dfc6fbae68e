// The start: does the game server's part for the mod, and no more.
using System.Reflection;
using Eco.Gameplay.Components;
using Eco.Gameplay.DynamicValues;
using Eco.Gameplay.Items;
using Eco.Gameplay.Players;
using Eco.Gameplay.Skills;
using Eco.Mods.TechTree;
using Eco.Shared.Math;

namespace Example
{
    /// <summary>
    /// Both registries used by the rest of the program are static, so Load is meant to run once per
    /// process before any recipe or item lookup.
    /// </summary>
    public static class Server
    {
        // Items first, then recipes: the JDBridgeRecipe constructor reads Item.Get<JDBridgeItem>().
        public static void Load()
        {
            // Types come from two assemblies, the one holding Item and the one holding
            // JDBridgeRecipe, so both the stock items and the mod's items and recipes are found;
            // abstract types are dropped because Activator.CreateInstance cannot build them.
            var types = typeof(Item).Assembly.GetTypes().Concat(typeof(JDBridgeRecipe).Assembly.GetTypes()).Where(t => !t.IsAbstract).ToList();
            foreach (var type in types.Where(t => t.IsSubclassOf(typeof(Item))))
            {
                // Each item is stored under its runtime type, so a second instance of the same
                // type replaces the first.
                Item.Register((Item)Activator.CreateInstance(type));
            }
            foreach (var type in types.Where(t => t.IsSubclassOf(typeof(Recipe))))
            {
                // The new recipe is not kept here; only what its constructor does with it has any
                // effect.
                Activator.CreateInstance(type);
            }
        }

        // The recipe's RequiresSkill when this player is still below its level, else null.
        public static RequiresSkillAttribute Lock(Recipe recipe, User user)
        {
            // With no RequiresSkill attribute the recipe is never locked.
            var required = recipe.GetType().GetCustomAttribute<RequiresSkillAttribute>();
            // A skill the player has no entry for counts as level 0; a recipe needing level 3 is
            // locked for a player at level 2 (2 < 3) and open at level 3.
            return required != null && user.SkillLevel(required.SkillType) < required.Level ? required : null;
        }

        public static void Main(string[] args)
        {
            // Exactly six arguments are required, three skill levels followed by three
            // coordinates; anything else prints the usage and stops.
            if (args.Length != 6)
            {
                Console.WriteLine("usage: <Basic Crafting level> <efficiency level> <speed level> <x> <y> <z>");
                return;
            }
            // An argument that is not an integer makes int.Parse throw, which ends the program.
            var numbers = args.Select(int.Parse).ToArray();
            var user = new User { SkillLevels = { [typeof(BasicCraftingSkill)] = numbers[0], [typeof(BasicCraftingEfficiencySkill)] = numbers[1], [typeof(BasicCraftingSpeedSkill)] = numbers[2] } };
            // Loading must come after the user is built and before any recipe or item lookup,
            // because the registries are empty until then.
            Load();

            // Quantities use the user's skill levels and print with at most two decimals (12 stays
            // "12", 10.8 stays "10.8"); Item.Get throws if an element names an unregistered item.
            string Amounts(CraftingElement[] elements) => string.Join(", ", elements.Select(e => $"{e.Quantity(user):0.##} {Item.Get(e.ItemType).FriendlyName}"));
            foreach (var recipe in CraftingComponent.RecipesFor(typeof(CarpentryTableObject)))
            {
                var required = Lock(recipe, user);
                Console.WriteLine(required != null
                    ? $"{recipe.DisplayName} is locked until {((Skill)Activator.CreateInstance(required.SkillType)).FriendlyName} level {required.Level}"
                    : $"{recipe.DisplayName}: {Amounts(recipe.Ingredients)} -> {Amounts(recipe.Products)}, {recipe.CraftMinutes.GetValue(user):0.##} minutes");
            }

            foreach (var type in new[] { typeof(JDBridgeRecipe), typeof(BasicCraftingSpeedSkill) })
            {
                // The same craft-time value can be listed under both the recipe type and the speed
                // skill.
                foreach (var (link, value) in SkillModifiedValueManager.BenefitsFor(type))
                {
                    Console.WriteLine($"{type.Name} benefit: {link} {value.Description} {value.GetValue(user):0.##}");
                }
            }

            var item = Item.Get<JDBridgeItem>();
            Console.WriteLine($"{item.FriendlyName}: {item.Description}");
            // The last three arguments are the placement position.
            var bridge = item.Place(new Vector3i(numbers[3], numbers[4], numbers[5]));
            var blocks = bridge.OccupiedBlocks().ToList();
            // A coordinate shared by every block prints once, otherwise as "min to max"; at 100 50
            // 200 the tests expect 41 blocks, x 100 to 110, y 50, z 197 to 200.
            string Range(Func<Vector3i, int> axis) => blocks.Min(axis) == blocks.Max(axis) ? $"{blocks.Min(axis)}" : $"{blocks.Min(axis)} to {blocks.Max(axis)}";
            Console.WriteLine($"Placed {bridge.FriendlyName} at {bridge.Position.X} {bridge.Position.Y} {bridge.Position.Z}: {blocks.Count} blocks, x {Range(b => b.X)}, y {Range(b => b.Y)}, z {Range(b => b.Z)}");
        }
    }
}
