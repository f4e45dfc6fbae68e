/*
 * Checks the mod's bridge against the stub server through its registries: the carpentry table
 * offers exactly one Bridge recipe whose ingredient amounts and craft time drop as efficiency and
 * speed levels rise and which stays locked below Basic Crafting level 3. The recipe's craft-time
 * value must be the very object listed as a benefit under both the recipe type and the speed
 * skill. Placing the bridge item must claim its own block plus a ten by four footprint. The static
 * constructor fills the shared static registries once, before any test reads them.
 */
using Eco.Gameplay.Components;
using Eco.Gameplay.DynamicValues;
using Eco.Gameplay.Items;
using Eco.Gameplay.Players;
using Eco.Mods.TechTree;
using Eco.Shared.Math;
using Example;
using Xunit;

public class JobTests
{
    // The registries are static, so the example's loading runs once for the whole run.
    static JobTests()
    {
        Server.Load();
    }

    private static User Player(int basicCrafting, int efficiency, int speed) => new User { SkillLevels = { [typeof(BasicCraftingSkill)] = basicCrafting, [typeof(BasicCraftingEfficiencySkill)] = efficiency, [typeof(BasicCraftingSpeedSkill)] = speed } };

    [Fact]
    public void CarpentryTableCraftsTheBridgeFromLevelThree()
    {
        var recipe = Assert.Single(CraftingComponent.RecipesFor(typeof(CarpentryTableObject)));
        var novice = Player(3, 0, 0);
        var expert = Player(3, 4, 4);
        Assert.Equal("Bridge", recipe.DisplayName);
        var product = Assert.Single(recipe.Products);
        Assert.Equal((typeof(JDBridgeItem), 1f), (product.ItemType, product.Quantity(expert)));
        // The novice has efficiency level 0, which picks the first factor, 1, so the amounts are
        // the unscaled 12 logs and 8 ingots.
        Assert.Equal(new[] { (typeof(LogItem), 12f), (typeof(IronIngotItem), 8f) }, recipe.Ingredients.Select(e => (e.ItemType, e.Quantity(novice))));
        Assert.All(recipe.Ingredients, e => Assert.True(e.Quantity(expert) < e.Quantity(novice)));
        // Speed level 0 also gives factor 1, so the base of 20 minutes comes back unchanged.
        Assert.Equal(20f, recipe.CraftMinutes.GetValue(novice));
        Assert.True(recipe.CraftMinutes.GetValue(expert) < 20f);
        // At Basic Crafting 2, with 3 required, Lock returns the attribute; the novice at 3 gets
        // null.
        Assert.Equal(3, Server.Lock(recipe, Player(2, 0, 0)).Level);
        Assert.Null(Server.Lock(recipe, novice));
    }

    [Fact]
    public void CraftTimeBenefitIsTheRecipesOwnValueUnderRecipeAndSpeedSkill()
    {
        var recipe = Assert.Single(CraftingComponent.RecipesFor(typeof(CarpentryTableObject)));
        foreach (var type in new[] { typeof(JDBridgeRecipe), typeof(BasicCraftingSpeedSkill) })
        {
            var (link, value) = Assert.Single(SkillModifiedValueManager.BenefitsFor(type));
            Assert.Contains("Bridge", link);
            Assert.Equal("craft time", value.Description);
            // Assert.Same demands the same instance, so a separate value with equal numbers would
            // fail.
            Assert.Same(recipe.CraftMinutes, value);
        }
    }

    [Fact]
    public void PlacedBridgeClaimsItsSpotAndTenByFourFootprint()
    {
        var bridge = Item.Get<JDBridgeItem>().Place(new Vector3i(100, 50, 200));
        Assert.Equal("Bridge", bridge.FriendlyName);
        // Ten x values from 101 to 110 and four z values from 197 to 200 at y 50 make 40 blocks;
        // the bridge's own block brings the count to 41.
        var footprint = from x in Enumerable.Range(101, 10) from z in Enumerable.Range(197, 4) select new Vector3i(x, 50, z);
        var blocks = bridge.OccupiedBlocks().ToList();
        Assert.Equal(41, blocks.Count);
        // SetEquals ignores order and duplicates, so the count check above is what rules out
        // repeated blocks.
        Assert.True(blocks.ToHashSet().SetEquals(footprint.Append(new Vector3i(100, 50, 200))));
    }
}
