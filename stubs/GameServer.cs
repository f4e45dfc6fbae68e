// A plain stand-in of the game server's mod API, not the server: just the members that
// src/JDBridge.cs and example/ call, in the namespaces that the mod's usings name.
using Eco.Gameplay.DynamicValues;
using Eco.Gameplay.Items;
using Eco.Gameplay.Objects;
using Eco.Gameplay.Placement;
using Eco.Gameplay.Players;
using Eco.Shared.Math;

namespace Eco.Shared.Serialization
{
    public class SerializedAttribute : Attribute
    {
    }
}

namespace Eco.Shared.Localization
{
    public static class Localizer
    {
        /// <summary>
        /// This stub gives the text back unchanged, whereas the game's Localizer translates it.
        /// </summary>
        public static string Do(string text) => text;
    }
}

namespace Eco.Shared.Math
{
    public record struct Vector3i(int X, int Y, int Z)
    {
        public static Vector3i operator +(Vector3i a, Vector3i b) => new Vector3i(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    }

    public record struct Quaternion(float X, float Y, float Z, float W);
}

namespace Eco.Gameplay.Players
{
    public class User
    {
        public Dictionary<Type, int> SkillLevels { get; } = new Dictionary<Type, int>();

        public int SkillLevel(Type skill) => this.SkillLevels.GetValueOrDefault(skill);
    }
}

namespace Eco.Gameplay.Skills
{
    public abstract class Skill
    {
        public virtual string FriendlyName => this.GetType().Name;
    }

    public class RequiresSkillAttribute : Attribute
    {
        public RequiresSkillAttribute(Type skillType, int level)
        {
            this.SkillType = skillType;
            this.Level = level;
        }

        public Type SkillType { get; }
        public int Level { get; }
    }
}

namespace Eco.Gameplay.DynamicValues
{
    public class MultiplicativeStrategy
    {
        private readonly float[] factors;

        public MultiplicativeStrategy(params float[] factors)
        {
            this.factors = factors;
        }

        // Levels past the last factor keep the last one.
        public float Factor(int level) => this.factors[Math.Min(level, this.factors.Length - 1)];
    }

    public class SkillModifiedValue
    {
        private readonly float baseValue;
        private readonly MultiplicativeStrategy strategy;

        public SkillModifiedValue(float baseValue, MultiplicativeStrategy strategy, Type skillType, string description)
        {
            this.baseValue = baseValue;
            this.strategy = strategy;
            this.SkillType = skillType;
            this.Description = description;
        }

        public Type SkillType { get; }
        public string Description { get; }

        public float GetValue(User user) => this.baseValue * this.strategy.Factor(user.SkillLevel(this.SkillType));
    }

    // Keeps the benefits that tooltips list, each under the type it is shown for.
    public static class SkillModifiedValueManager
    {
        private static readonly Dictionary<Type, List<(string Link, SkillModifiedValue Value)>> benefits = new Dictionary<Type, List<(string Link, SkillModifiedValue Value)>>();

        public static void AddBenefitForObject(Type type, string link, SkillModifiedValue value)
        {
            if (!benefits.TryGetValue(type, out var list))
            {
                benefits[type] = list = new List<(string Link, SkillModifiedValue Value)>();
            }
            list.Add((link, value));
        }

        public static void AddSkillBenefit(string link, SkillModifiedValue value) => AddBenefitForObject(value.SkillType, link, value);

        public static IEnumerable<(string Link, SkillModifiedValue Value)> BenefitsFor(Type type) => benefits.GetValueOrDefault(type) ?? new List<(string Link, SkillModifiedValue Value)>();
    }
}

namespace Eco.Gameplay.Items
{
    public abstract class Item
    {
        private static readonly Dictionary<Type, Item> registered = new Dictionary<Type, Item>();

        public virtual string FriendlyName => this.GetType().Name;
        public virtual string Description => "";

        // The server registers every item type before it constructs any recipe.
        public static void Register(Item item) => registered[item.GetType()] = item;

        public static Item Get(Type type) => registered.TryGetValue(type, out var item) ? item : throw new InvalidOperationException(type.Name + " is not registered.");

        public static T Get<T>() where T : Item => (T)Get(typeof(T));
    }

    public abstract class WorldObjectItem<T> : Item where T : WorldObject, new()
    {
        // Places the object as the server does: make it, set its position, then let it set itself up.
        public T Place(Vector3i position)
        {
            var placed = new T { Position = position };
            placed.Initialize();
            return placed;
        }
    }

    public abstract class Recipe
    {
        public string DisplayName { get; private set; }
        public CraftingElement[] Products { get; protected set; }
        public CraftingElement[] Ingredients { get; protected set; }
        public SkillModifiedValue CraftMinutes { get; protected set; }

        protected void Initialize(string displayName, Type recipeType)
        {
            this.DisplayName = displayName;
        }
    }

    public abstract class CraftingElement
    {
        private readonly float quantity;
        private readonly SkillModifiedValue scaled;

        protected CraftingElement(Type itemType, float quantity, SkillModifiedValue scaled)
        {
            this.ItemType = itemType;
            this.quantity = quantity;
            this.scaled = scaled;
        }

        public Type ItemType { get; }

        public float Quantity(User user) => this.scaled?.GetValue(user) ?? this.quantity;
    }

    public class CraftingElement<T> : CraftingElement where T : Item
    {
        public CraftingElement(int quantity) : base(typeof(T), quantity, null)
        {
        }

        public CraftingElement(Type skillType, float quantity, MultiplicativeStrategy strategy)
            : base(typeof(T), quantity, new SkillModifiedValue(quantity, strategy, skillType, ""))
        {
        }
    }
}

namespace Eco.Gameplay.Systems.TextLinks
{
    public static class TextLinkExtensions
    {
        public static string UILink(this Item item) => $"<link=\"{item.GetType().Name}\">{item.FriendlyName}</link>";
    }
}

namespace Eco.Gameplay.Components
{
    public static class CraftingComponent
    {
        private static readonly Dictionary<Type, List<Recipe>> recipes = new Dictionary<Type, List<Recipe>>();

        public static void AddRecipe(Type tableType, Recipe recipe)
        {
            if (!recipes.TryGetValue(tableType, out var list))
            {
                recipes[tableType] = list = new List<Recipe>();
            }
            list.Add(recipe);
        }

        public static IEnumerable<Recipe> RecipesFor(Type tableType) => recipes.GetValueOrDefault(tableType) ?? new List<Recipe>();
    }
}

namespace Eco.Gameplay.Objects
{
    public abstract class WorldObject
    {
        private static readonly Dictionary<Type, List<BlockOccupancy>> occupancies = new Dictionary<Type, List<BlockOccupancy>>();

        public virtual string FriendlyName => this.GetType().Name;
        public Vector3i Position { get; internal set; }

        protected internal virtual void Initialize()
        {
        }

        protected static void AddOccupancy<T>(List<BlockOccupancy> occupancy) where T : WorldObject => occupancies[typeof(T)] = occupancy;

        // Its own block plus its type's footprint; placed with the identity rotation, the offsets apply as written.
        public IEnumerable<Vector3i> OccupiedBlocks() => occupancies[this.GetType()].Select(o => this.Position + o.Offset).Prepend(this.Position);
    }

    public class BuildingWorldObjectBlock
    {
    }
}

namespace Eco.Gameplay.Placement
{
    public record BlockOccupancy(Vector3i Offset, Type BlockType, Quaternion Rotation, string Name);
}
