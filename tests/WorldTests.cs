/*
 * Base for the test classes: each test reaches its own World through short helpers for inventory
 * stacks, stat values, canvas views, frame stepping, input and pointer events, and log capture.
 */
using System;
using System.IO;
using System.Linq;
using ElleLia.Core.Statistics.Data;
using ElleLia.Core.Statistics.Logic;
using ElleLia.Example;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElleLia.Tests
{
    public abstract class WorldTests
    {
        /// <summary>
        /// xUnit creates a new instance per test, so every test starts from a fresh World.
        /// </summary>
        protected readonly World _world = new World();

        protected EquipmentPlayerManager Player => _world.PlayerEquipment;

        /// <summary>
        /// Returns the first stack, across all inventory lookups, whose item has that name; First
        /// throws if there is none.
        /// </summary>
        protected ItemStack Stack(string p_name) =>
            _world.Inventory.ItemStacksLookup.Values.SelectMany(x => x.Values).First(x => x.Item.Name == p_name);

        protected float Stat(StatisticDefinitionSO p_statistic) =>
            _world.Player.GetElement<IStatisticsObjectManager>().GetStatistic(p_statistic.ElementID).Value;

        protected GameObject View(string p_name) =>
            _world.Canvas.GetComponentsInChildren<Transform>().First(x => x.name == p_name).gameObject;

        protected void Wait(float p_seconds)
        {
            // Steps whole frames of 1/30 s: 0.6 s gives 18 frames and 2.5 s gives 75.
            for (int i = 0; i < Math.Round(p_seconds * 30); i++)
                _world.Frame(1f / 30);
        }

        protected static void Key(string p_key) => InputAction.Perform($"<Keyboard>/{p_key}");

        protected static void Pointer<T>(GameObject p_target, ExecuteEvents.EventFunction<T> p_handler) where T : IEventSystemHandler =>
            ExecuteEvents.Execute(p_target, new PointerEventData(), p_handler);

        /// <summary>
        /// Swaps Console.Out, where Debug.Log and LogError write, and restores it even if the
        /// action throws; because this swap is process-wide, parallel test runs are disabled.
        /// </summary>
        protected static string Log(Action p_action)
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                p_action();
            }
            finally
            {
                Console.SetOut(console);
            }

            return log.ToString();
        }
    }
}
