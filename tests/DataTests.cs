/*
 * Tests data-level behaviour against a fresh World per test. Items come from the shared inventory
 * through Stack, stat totals through Stat, and logged errors through Log. One group follows game
 * data from equipping into quests, value multipliers, durability and stat modifiers; another
 * checks generic helpers on their own: BoolDelegate, SaveRegister, AnimationTask and the container
 * lookup.
 */
using System;
using ElleLia.Core.Save.Logic;
using ElleLia.Core.Statistics.Data;
using ElleLia.Core.UI.Logic;
using ElleLia.Foundation;
using ElleLia.Helpers;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

namespace ElleLia.Tests
{
    public class DataTests : WorldTests
    {
        [Fact]
        public void QuestNode_IsDoneOnlyByItsSchemesItem_AndKeepsProgressThroughSaveAndLoad()
        {
            int processed = 0;
            _world.Quest.OnProcess += _ => processed++;
            Assert.Equal("Equip Iron Armor (0/1)", _world.Quest.GetObjectiveText());

            // Only the item named by the quest's scheme advances it, so OnProcess stays at 0 for
            // Leather Armor and reaches 1 with Iron Armor.
            Player.Equip(Stack("Leather Armor"));
            Assert.Equal(0, processed);
            Player.Equip(Stack("Iron Armor"));
            Assert.Equal(1, processed);
            Assert.Equal("Equip Iron Armor (1/1)", _world.Quest.GetObjectiveText());

            _world.Saves.Save();
            // Disabling and resetting drops the objective back to 0/1 before Load, so the 1/1 that
            // follows can only come from the saved data.
            _world.Quest.Disable();
            _world.Quest.Reset();
            Assert.Equal("Equip Iron Armor (0/1)", _world.Quest.GetObjectiveText());
            _world.Saves.Load();
            Assert.Equal("Equip Iron Armor (1/1)", _world.Quest.GetObjectiveText());
        }

        [Theory]
        [InlineData(ValueCalculationType.Addition, 1.63306)]
        [InlineData(ValueCalculationType.Multiplication, 1.73188)]
        public void ValueModifier_TurnsStatModifiersIntoAValueMultiplier(ValueCalculationType p_type, double p_expected)
        {
            // The modifier converts Armor and Strength, and the scheme carries +5 Armor and +8
            // Strength, so the two InlineData rows differ only in how the two stat contributions
            // are combined.
            EquipableValueModifierSO modifier = ScriptableObject.CreateInstance<EquipableValueModifierSO>()
                .With("_statToValueCalcType", p_type)
                .With("_statsToValue", new[] { new StatisticToValue { StatisticDefinition = _world.Armor }, new StatisticToValue { StatisticDefinition = _world.Strength } });
            ClothSchemeSO scheme = ScriptableObject.CreateInstance<ClothSchemeSO>().With("_data", new ClothData().With("_equippableData", new EquippableItemData()
                .With("_statModifiers", new[] { new StatModifiersReference(_world.Armor.ElementID, new StatisticModifier(5)), new StatModifiersReference(_world.Strength.ElementID, new StatisticModifier(8)) })));

            Assert.Equal(p_expected, modifier.GetModifier(scheme), 4);
            // Leather Armor has only its +5 Armor modifier, so both calculation types give the
            // same 1.27951; an item with no stat modifiers, and a StatisticToValue given 0, give
            // the neutral 1.
            Assert.Equal(1.27951, modifier.GetModifier(Stack("Leather Armor").Item), 4);
            Assert.Equal(1, modifier.GetModifier(Stack("Apple").Item));
            Assert.Equal(1, new StatisticToValue().GetModifier(0));
        }

        [Fact]
        public void ClothItem_DurabilityIsTakenRepairedAndDestroyed_AndSurvivesSaveAndLoad()
        {
            ClothItem cloth = (ClothItem)_world.LeatherArmor.CreateItem();
            int destroyed = 0;
            cloth.OnDestroy += _ => destroyed++;

            // Durability starts at 100: taking 30 shows 70%, repairing 50 stops at 100 rather than
            // 120, taking 58 leaves 42, and a fresh item loaded from the register reads 42 too.
            cloth.TakeDurability(30);
            Assert.Equal(70, cloth.GetDurabilityPercentage());
            cloth.RepairDurability(50);
            Assert.Equal(100, cloth.Durability);
            cloth.TakeDurability(58);
            SaveRegister register = new SaveRegister();
            cloth.Save(register);
            ClothItem loaded = (ClothItem)_world.LeatherArmor.CreateItem();
            loaded.Load(register);
            Assert.Equal(42, loaded.Durability);
            // Taking the remaining 42 brings the original item to 0, which raises OnDestroy
            // exactly once.
            cloth.TakeDurability(42);
            Assert.Equal(1, destroyed);
        }

        [Fact]
        public void ClothItem_StatModifiersAreItsOwnCopy()
        {
            ClothItem cloth = (ClothItem)Stack("Leather Armor").Item;

            // +2 on the inventory item makes its Armor sum 7 while the scheme's data still sums to
            // 5; Strength has no entry on this item, so null comes back.
            cloth.AddStatisticModifierValue(_world.Armor.ElementID, new StatisticModifier(2));

            Assert.Equal(7, cloth.GetStatisticModifiersReference(_world.Armor.ElementID).SumModifiers());
            Assert.Null(cloth.GetStatisticModifiersReference(_world.Strength.ElementID));
            Assert.Equal(5, _world.LeatherArmor.EquippableData.StatModifiers[0].SumModifiers());
            // Armor 17 is the base 10 plus the item's 7, so equipping uses the item's own copy of
            // the modifiers.
            Player.Equip(Stack("Leather Armor"));
            Assert.Equal(17, Stat(_world.Armor));
        }

        [Fact]
        public void EquippableItemData_PicksPrefabBoneAndTransformByPlayerAndGenderPolicy()
        {
            EquippableItemData iron = _world.IronArmor.EquippableData;

            // The boolean picks the player prefab over the gender-specific ones; Leather Armor has
            // one prefab for every case, and only the player gets a forced bone.
            Assert.Equal("IronArmorPlayerPrefab", iron.GetPrefab(Gender.Female, true).name);
            Assert.Equal("IronArmorFemalePrefab", iron.GetPrefab(Gender.Female, false).name);
            Assert.Equal("IronArmorMalePrefab", iron.GetPrefab(Gender.Male, false).name);
            Assert.Equal("Back ", iron.GetForcedBoneDefinition(Gender.Male, true).ElementName);
            Assert.Null(iron.GetForcedBoneDefinition(Gender.Male, false));
            Assert.Equal(0.2f, iron.GetTransform(Gender.Female, true).LocalPosition.y);
            Assert.Equal("LeatherArmorPrefab", _world.LeatherArmor.EquippableData.GetPrefab(Gender.Female, true).name);
            // Unknown gender is reported through the log rather than by an exception.
            Assert.Contains("unknow gender", Log(() => iron.GetPrefab(Gender.Unknown, false)));
            Player.Equip(Stack("Iron Armor"));
            // Equipping as the player parents the prefab under the Back bone named by the forced
            // bone definition.
            Assert.Equal("Back", Player.GetSlotByDefinition(_world.Body).GO.transform.parent.name);
        }

        [Fact]
        public void Databases_AnswerCompatibilityCategoryAndNames()
        {
            // Iron and Leather Armor are not a compatible pair, while an item is compatible with
            // itself.
            Assert.False(_world.ClothSets.CheckClothesCompatibility(_world.IronArmor, _world.LeatherArmor));
            Assert.True(_world.ClothSets.CheckClothesCompatibility(_world.LeatherArmor, _world.LeatherArmor));
            // Category index 4 is the clothes category; an item in no category gives null, and a
            // null item also logs an error.
            Assert.Same(_world.Categories.Elements[4], _world.Categories.GetCategoryByItem(Stack("Iron Armor").Item));
            Assert.Null(_world.Categories.GetCategoryByItem(Stack("Apple").Item));
            Assert.Contains("null item", Log(() => _world.Categories.GetCategoryByItem(null)));
            Assert.Equal("Clothes  ", _world.Categories.Elements[4].ElementName);
        }

        [Fact]
        public void BoolDelegate_AsksEverySubscriber_AndCombinesByOperation()
        {
            int asked = 0;
            // The first subscriber always answers false because asked is at least 1 there; the
            // second answers true only for a positive value.
            BoolDelegate<int> canDo = _ => ++asked < 0;
            canDo += p_value => ++asked > 0 && p_value > 0;

            // AND on 1 is false && true, OR on 1 is true, OR on 0 is false || false; asked ends at
            // 6, two per call, so every subscriber runs even after AND has already met a false.
            Assert.False(canDo.InvokeAllMembers(BoolDelegateOperation.AND, 1));
            Assert.True(canDo.InvokeAllMembers(BoolDelegateOperation.OR, 1));
            Assert.False(canDo.InvokeAllMembers(BoolDelegateOperation.OR, 0));
            Assert.Equal(6, asked);
        }

        [Fact]
        public void SaveRegister_KeepsScopesApart_AndHandsRuntimeRegistersToCallbacks()
        {
            SaveRegister register = new SaveRegister();
            // Key 0 is written twice, once per scope chosen by the third argument, and both values
            // read back separately.
            register.SetValue(0, 1);
            register.SetValue(0, 2f, true);
            Guid runtime = register.CreateRuntimeRegister("definition");
            // The runtime register's save callback writes into it when pending callbacks run, and
            // the later load callback reads that same value back.
            register.SubscribeRuntimeRegisterSaveCallback(runtime, x => x.SetValue(0, "saved"));
            register.RunPendingCallbacks();
            string loaded = null;

            register.SubscribeRuntimeRegisterLoadCallback(runtime, x => loaded = x.GetValue<string>(0));
            register.RunPendingCallbacks();

            Assert.Equal((1, 2f, "saved"), (register.GetValue<int>(0), register.GetValue<float>(0, true), loaded));
        }

        [Fact]
        public void AnimationTask_RunsCallbacksAddedAfterItsEventsAtOnce()
        {
            AnimationTask task = new AnimationTask();
            int started = 0, ended = 0;
            // Callbacks registered before Start or End run when that event happens; ones added
            // afterwards run at once, giving 2 starts and, after End, 2 ends.
            task.Started(() => started++).Ended(() => ended++);
            task.Start();
            task.Started(() => started++);
            Assert.Equal((2, 0), (started, ended));
            task.End();
            task.Ended(() => ended++);
            Assert.Equal((2, 2), (started, ended));
        }

        [Fact]
        public void Container_SaysWhenARequiredElementIsMissing()
        {
            // Passing true makes the failed lookup log the missing interface's name while still
            // returning null.
            Assert.Contains("IUiSceneManager", Log(() => Assert.Null(_world.Player.GetElement<IUiSceneManager>(true))));
        }
    }
}
