/*
 * Defines a craftable bridge for Eco with three parts: a recipe, a placeable world object and the
 * item that carries it. The recipe makes one bridge item from logs and iron ingots at the
 * carpentry table, and skills can change both the ingredient cost and the craft time. The item is
 * a WorldObjectItem bound to the bridge object, so the item is what players hold and the object is
 * what ends up in the world. When the object type is first used, its static constructor registers
 * a flat 10-by-4 footprint of building blocks.
 */
using System.Collections.Generic;
using Eco.Gameplay.DynamicValues;
using Eco.Gameplay.Items;
using Eco.Gameplay.Objects;
using Eco.Gameplay.Placement;
using Eco.Gameplay.Skills;
using Eco.Gameplay.Systems.TextLinks;
using Eco.Gameplay.Players;
using Eco.Shared.Localization;
using Eco.Shared.Math;
using Eco.Shared.Serialization;
using Eco.Gameplay.Components;
using Eco.Shared;
using Eco.Mods.TechTree;

namespace Eco.Mods.TechTree
{
    /// <summary>
    /// Players need BasicCraftingSkill at level 3 or higher to use this recipe.
    /// </summary>
    [RequiresSkill(typeof(BasicCraftingSkill), 3)] 
    public class JDBridgeRecipe : Recipe
    {
       /// <summary>
       /// The constructor fills in products, ingredients and craft time before calling Initialize
       /// and registering with the table, so those properties are already set when the recipe is
       /// registered.
       /// </summary>
       public  JDBridgeRecipe()
        {
            // The recipe makes exactly one bridge item per craft.
            this.Products = new CraftingElement[]
                {
                    new CraftingElement<JDBridgeItem>(1)
                };
            // The base costs are 12 logs and 8 iron ingots. BasicCraftingEfficiencySkill scales
            // both through its multiplicative strategy, so skill levels can lower the amounts
            // actually taken.
            this.Ingredients = new CraftingElement[]
                {
                    new CraftingElement<LogItem>(typeof(BasicCraftingEfficiencySkill), 12, BasicCraftingEfficiencySkill.MultiplicativeStrategy),
                    new CraftingElement<IronIngotItem>(typeof(BasicCraftingEfficiencySkill), 8, BasicCraftingEfficiencySkill.MultiplicativeStrategy)
                };
            // These skills enhance recipe table
            var craftTime = new SkillModifiedValue(20, BasicCraftingSpeedSkill.MultiplicativeStrategy, typeof(BasicCraftingSpeedSkill), Localizer.Do("craft time")); // Second argument defines how skill multiple applies to value
            // Both benefit registrations share the same craftTime value, so the table tooltip and
            // the skill's benefit list report the same modified time.
            SkillModifiedValueManager.AddBenefitForObject(typeof(JDBridgeRecipe), Item.Get<JDBridgeItem>().UILink(), craftTime); // This adds to CarpentryTable information displayed in tooltip
            // This registers the speed benefit against the bridge item's UI link, so the skill's
            // benefits can point to the bridge.
            SkillModifiedValueManager.AddSkillBenefit(Item.Get<JDBridgeItem>().UILink(), craftTime); 

            // CraftMinutes holds the skill-modified value itself, not the plain number 20, so the
            // time follows the crafter's BasicCraftingSpeedSkill.
            this.CraftMinutes = craftTime;
            // The recipe is registered under the display name "Bridge" with its own type as the
            // key.
            this.Initialize("Bridge", typeof(JDBridgeRecipe));
            // Adding the recipe here is what makes it appear at CarpentryTableObject. Without this
            // call the recipe would exist but no table would offer it.
            CraftingComponent.AddRecipe(typeof(CarpentryTableObject), this);
        }
    }
    
     /// <summary>
     /// Serialized lets placed bridges be saved and loaded with the world.
     /// </summary>
     [Serialized]
    public class JDBridgeObject : WorldObject
    {
        /// <summary>
        /// The static constructor runs once for the type. It builds the occupancy list and
        /// registers it, so every bridge shares one footprint.
        /// </summary>
        static JDBridgeObject()
        {
                // Each entry is an offset from the object's anchor, a block type and a rotation.
                // The quaternion (0, 0, 0, 1) is the identity, so no block is rotated.
                var occupancyList = new List<BlockOccupancy>();
                // Row z = 0 covers x = 1 to 10 at height y = 0. The anchor offset (0, 0, 0) is not
                // in the list.
                occupancyList.Add(new BlockOccupancy(new Vector3i(1, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(2, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(3, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(4, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(5, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(6, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(7, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(8, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(9, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(10, 0, 0), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                
                
                
                
                // The next row is one step back, at z = -1, again for x = 1 to 10.
                occupancyList.Add(new BlockOccupancy(new Vector3i(1, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(2, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(3, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(4, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(5, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(6, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(7, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(8, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(9, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(10, 0, -1), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                
                
                // Row z = -2 repeats the same ten x offsets.
                occupancyList.Add(new BlockOccupancy(new Vector3i(1, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(2, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(3, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(4, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(5, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(6, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(7, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(8, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(9, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(10, 0, -2), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));

                // The last row is at z = -3. Four rows of 10 make 40 entries, a flat 10-by-4 area
                // with no height.
                occupancyList.Add(new BlockOccupancy(new Vector3i(1, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(2, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(3, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(4, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(5, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(6, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(7, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(8, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(9, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                occupancyList.Add(new BlockOccupancy(new Vector3i(10, 0, -3), typeof(BuildingWorldObjectBlock), new Quaternion(0f, 0f, 0f, 1f), ""));
                
                // The footprint is registered under JDBridgeObject. Changing the bridge's size
                // means changing this list before this call.
                AddOccupancy<JDBridgeObject>(occupancyList);
        }

        /// <summary>
        /// The in-world object is shown as "Bridge", the same name the recipe and item use.
        /// </summary>
        public override string FriendlyName { get { return "Bridge"; } }
        /// <summary>
        /// The override has an empty body, so the object sets up no components or state of its own
        /// when it initializes.
        /// </summary>
        protected override void Initialize()
        {
        }
    }
    
    
    /// <summary>
    /// The generic argument binds the item to JDBridgeObject, so placing this item creates that
    /// object. The item is serialized so it can be saved in inventories.
    /// </summary>
    [Serialized]
    public class JDBridgeItem : WorldObjectItem<JDBridgeObject> 
    {
        /// <summary>
        /// The item's display name matches the object and recipe names.
        /// </summary>
        public override string FriendlyName { get { return "Bridge"; } }
        /// <summary>
        /// This text is only descriptive; the shown code sets no load limits.
        /// </summary>
        public override string Description { get { return "A Bridge, which easily supports the weight of a Powered Cart"; } }
    }
}
