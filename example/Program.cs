/*
 * Runs a text script from standard input against one World and prints the resulting state after
 * each command. Main subscribes console logging to the player equipment, scene manager and quest
 * events. It also routes three flags into the equip, unequip and show-tools vetoes so that the
 * script can force refusals. Each remaining line is split into a command word and an argument and
 * dispatched by Run. Run drives the equipment manager, input actions, UI pointer events, saves or
 * frame stepping. Then PrintState dumps slots, hands, shortcuts, HUD, stats, quest and any active
 * panels. Parse, lookup and cast errors are reported and the loop carries on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Presentation;
using ElleLia.VF.Items.Inventory.Presentation;
using ElleLia.Core.Statistics.Logic;
using ElleLia.Core.UI.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace ElleLia.Example
{
    public static class Program
    {
        /// <summary>
        /// Fixed step used by "wait". For example, "wait 0.5" runs Math.Round(0.5 / 0.0333) = 15
        /// frames.
        /// </summary>
        private const float FRAME_TIME = 1f / 30f;

        /// <summary>
        /// Created once in Main; every static helper reads the world from here.
        /// </summary>
        private static World _world;
        /// <summary>
        /// Set by "drag" and consumed by the next "drop", which clears it again.
        /// </summary>
        private static GameObject _dragged;
        /// <summary>
        /// Changed only by "refuse" and read by the veto handlers in Main. All start false, so
        /// nothing is refused until the script asks.
        /// </summary>
        private static bool _refuseEquip, _refuseUnequip, _refuseTools;

        public static void Main()
        {
            _world = new World();
            EquipmentPlayerManager player = _world.PlayerEquipment;
            player.OnEquipped += x => Console.WriteLine($"  event: equipped {x.ItemStack.Item.Name} in {x.Definition.name}");
            player.OnUnequipped += (x, p_item) => Console.WriteLine($"  event: unequipped {p_item.Name} from {x.Definition.name}");
            player.OnSwitched += () => Console.WriteLine("  event: switched");
            // The stack may be null, so the item name is read with ?. and an empty name is printed
            // in that case.
            player.OnDeselectAnimEnd += x => Console.WriteLine($"  event: deselect animation of {x?.Item.Name} ended");
            player.OnToggledItemsInHands += x => Console.WriteLine($"  event: tools in hands {(x ? "shown" : "hidden")}");
            // Each veto returns the negated flag. For example, after "refuse equip on", OnCanEquip
            // answers false.
            player.OnCanEquip += _ => !_refuseEquip;
            player.OnCanUnEquip += _ => !_refuseUnequip;
            player.OnCanShowToolsInHand += () => !_refuseTools;
            _world.Scene.GetElement<EquipmentSceneManager>().OnSwitchPlayerPreviewActivity += x => Console.WriteLine($"  event: player preview {(x ? "on" : "off")}");
            _world.Quest.OnProcess += x => Console.WriteLine($"  event: quest node done: {x.GetObjectiveText()}");
            Console.WriteLine($"Categories: {string.Join(", ", _world.Categories.Elements.Select(x => x.ElementName))}");
            // Prints the starting state before any command is read.
            PrintState();

            string line;
            // The loop ends when ReadLine returns null at the end of input.
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines and lines starting with # are script comments: they are neither
                // echoed nor followed by a state dump.
                if (line.Length == 0 || line.StartsWith('#'))
                    continue;

                Console.WriteLine($"> {line}");
                // The split stops at the first space, so "damage Leather Armor 10" yields "damage"
                // and "Leather Armor 10", which keeps multi-word item names intact.
                string[] words = line.Split(' ', 2);
                try
                {
                    Run(words[0], words.Length > 1 ? words[1] : "");
                }
                catch (Exception e) when (e is FormatException or KeyNotFoundException or InvalidCastException)
                {
                    Console.WriteLine($"  cannot do that: {e.Message}");
                }
                // State is printed after every command, including unknown or failed ones.
                PrintState();
            }
        }

        private static void Run(string p_event, string p_argument)
        {
            EquipmentPlayerManager player = _world.PlayerEquipment;
            // Word-by-word split used by commands that take several words; the other commands use
            // the whole argument.
            string[] arguments = p_argument.Split(' ');
            switch (p_event)
            {
                case "key":
                    // Turns "key 1" into the input path "<Keyboard>/1" and reports when Perform
                    // returns false.
                    if (!InputAction.Perform($"<Keyboard>/{p_argument}"))
                        Console.WriteLine($"  key {p_argument} does nothing now");
                    break;
                case "enter":
                    Pointer(p_argument, ExecuteEvents.pointerEnterHandler);
                    break;
                case "exit":
                    Pointer(p_argument, ExecuteEvents.pointerExitHandler);
                    break;
                case "click":
                    // GameObject.Find only returns active objects, so the left-button action is
                    // performed only when the target is active. It happens before the click event
                    // is sent.
                    if (GameObject.Find(p_argument) != null)
                        InputAction.Perform("<Mouse>/leftButton");
                    Pointer(p_argument, ExecuteEvents.pointerClickHandler);
                    break;
                case "drag":
                    // The drag source is remembered even when Find returns null; drop then skips
                    // the end-drag call.
                    _dragged = GameObject.Find(p_argument);
                    Pointer(p_argument, ExecuteEvents.beginDragHandler);
                    break;
                case "drop":
                    // The drop is sent to the target first, and only then is end-drag sent to the
                    // remembered source.
                    Pointer(p_argument, ExecuteEvents.dropHandler);
                    if (_dragged != null)
                        ExecuteEvents.Execute(_dragged, new PointerEventData(), ExecuteEvents.endDragHandler);
                    _dragged = null;
                    break;
                case "wait":
                    // For example, "wait 1" runs 30 frames, while "wait 0.01" rounds to 0 frames
                    // and advances nothing.
                    for (int i = 0; i < Math.Round(float.Parse(p_argument) / FRAME_TIME); i++)
                        _world.Frame(FRAME_TIME);
                    break;
                case "open":
                case "close":
                    // Both commands share one lookup by panel name, for example "open Inventory";
                    // only the flag passed differs.
                    _world.Ui.GetPanel<PanelController>(p_argument).ShowHidePanel(p_event == "open");
                    break;
                case "save":
                    _world.Saves.Save();
                    break;
                case "load":
                    _world.Saves.Load();
                    break;
                case "take":
                    WithStack(p_argument, x => _world.Inventory.RemoveStack(x));
                    break;
                case "equip":
                    WithStack(p_argument, x => Console.WriteLine($"  equip: {player.Equip(x)}"));
                    break;
                case "unequip":
                    WithStack(p_argument, x => Console.WriteLine($"  unequip: {player.UnEquip(x)}"));
                    break;
                case "tools":
                    // The first word must be "on" to show tools, and anything else hides them.
                    // "anim" anywhere in the argument sets the second flag, as in "tools on anim".
                    player.ToggleToolsInHands(arguments[0] == "on", arguments.Contains("anim"));
                    break;
                case "shortcuts":
                    player.ToggleShortcuts(p_argument == "on");
                    break;
                case "refuse":
                    // The last word sets the flag and the first word picks which one. Any first
                    // word other than equip or unequip sets the tools flag, for example "refuse
                    // tools on".
                    bool refuse = arguments.Last() == "on";
                    if (arguments[0] == "equip")
                        _refuseEquip = refuse;
                    else if (arguments[0] == "unequip")
                        _refuseUnequip = refuse;
                    else
                        _refuseTools = refuse;
                    break;
                case "damage":
                case "repair":
                    // The last word is the amount and the rest is the item name: "repair Leather
                    // Armor 10" gives the name "Leather Armor" and the amount 10.
                    float amount = float.Parse(arguments.Last());
                    WithStack(string.Join(' ', arguments.SkipLast(1)), x =>
                    {
                        // This cast throws InvalidCastException for items that are not ClothItem;
                        // Main catches it and reports it.
                        ClothItem cloth = (ClothItem)x.Item;
                        if (p_event == "damage")
                            cloth.TakeDurability(amount);
                        else
                            cloth.RepairDurability(amount);
                        Console.WriteLine($"  {cloth.Name} durability {cloth.Durability}/{cloth.MaxDurability} ({cloth.GetDurabilityPercentage()}%)");
                    });
                    break;
                case "value":
                    WithStack(p_argument, x => Console.WriteLine($"  {x.Item.Name} value multiplier {_world.ValueModifier.GetModifier(x.Item):0.000}"));
                    break;
                case "compatible":
                    // Uses fixed scheme pairs rather than the argument: one mixed pair, one
                    // identical pair, and the Iron Armor scheme's multiplier.
                    Console.WriteLine($"  Leather Armor + Iron Armor: {_world.ClothSets.CheckClothesCompatibility(_world.LeatherArmor, _world.IronArmor)}, " +
                                      $"Leather Armor + Leather Armor: {_world.ClothSets.CheckClothesCompatibility(_world.LeatherArmor, _world.LeatherArmor)}, " +
                                      $"Iron Armor scheme value multiplier {_world.ValueModifier.GetModifier(_world.IronArmor):0.000}");
                    break;
                default:
                    Console.WriteLine($"  unknown event {p_event}");
                    break;
            }
        }

        /// <summary>
        /// ExecuteEvents.Execute handles only the named object itself and does not bubble to its
        /// parents. Each call gets a fresh, default PointerEventData.
        /// </summary>
        private static void Pointer<T>(string p_name, ExecuteEvents.EventFunction<T> p_handler) where T : IEventSystemHandler
        {
            GameObject target = GameObject.Find(p_name);
            if (target == null)
                Console.WriteLine($"  no active UI object named {p_name}");
            else
                ExecuteEvents.Execute(target, new PointerEventData(), p_handler);
        }

        private static void WithStack(string p_itemName, Action<ItemStack> p_action)
        {
            // Flattens the nested lookup and takes the first stack whose item name matches
            // exactly. With duplicate names, the dictionaries' enumeration order decides which one
            // is used.
            ItemStack stack = _world.Inventory.ItemStacksLookup.Values.SelectMany(x => x.Values).FirstOrDefault(x => x.Item.Name == p_itemName);
            if (stack == null)
                Console.WriteLine($"  no item named {p_itemName} in the inventory");
            else
                p_action(stack);
        }

        /// <summary>
        /// Reads the managers, HUD objects and active panels directly, so what it prints reflects
        /// scene state rather than the commands issued.
        /// </summary>
        private static void PrintState()
        {
            EquipmentPlayerManager player = _world.PlayerEquipment;
            Console.WriteLine($"  Player: {Slots(player)}");
            Console.WriteLine($"  Guard: {Slots(_world.NpcEquipment)}");
            Console.WriteLine($"  In hand: {Name(player.GetItemInHand())}, second hand: {Name(player.GetItemInSecondHand())}, " +
                              $"quiver: {Name(player.GetItemInQuiver<UniversalEquipmentItem>())}, cloth: {Name(player.GetItemInSlot(_world.Body))}");
            Console.WriteLine($"  Shortcuts ({player.CurrentShortcutsMode}, {(player.AreShortcutsEnabled ? "on" : "off")}): " +
                              string.Join(" ", player.Shortcuts.Select((x, i) => $"{i + 1}={Name(x.ItemStack?.Item)}")));
            // The key text is shown only while the parent of ShortcutKey is active; otherwise "-"
            // is printed.
            Console.WriteLine($"  HUD: tool {Icon(_world.ToolIcon)}, key {(_world.ShortcutKey.transform.parent.gameObject.activeSelf ? _world.ShortcutKey.text : "-")}, " +
                              $"bar alpha {_world.ShortcutsBar.alpha:0.00}, entries " +
                              string.Join(" ", _world.ShortcutsBar.GetComponentsInChildren<EquipmentShortcutHUD>().Select(x =>
                                  $"{x.ShortcutName.text}:{Icon(x.ItemIcon)}{(x.HighlightedFrame.gameObject.activeSelf ? "*" : "")}")));
            IStatisticsObjectManager statistics = _world.Player.GetElement<IStatisticsObjectManager>();
            Console.WriteLine($"  Stats: Armor {statistics.GetStatistic(_world.Armor.ElementID).Value}, " +
                              $"Strength {statistics.GetStatistic(_world.Strength.ElementID).Value}; " +
                              $"Quest: {_world.Quest.GetObjectiveText()}");
            // Find skips inactive objects, so the panel lines appear only while the Equipment
            // panel is open.
            GameObject equipment = GameObject.Find("Equipment");
            if (equipment != null)
            {
                Console.WriteLine("  Equipment panel: " + string.Join(" ", equipment.GetComponentsInChildren<EquipmentUiSlotRef>().Select(x =>
                    $"{x.name}={x.Icon.sprite.name}({x.Icon.color.a:0.0}){(x.HoverHighlight.activeSelf ? "*" : "")}")));
                Console.WriteLine("  Shortcut slots: " + string.Join(" ", equipment.GetComponentsInChildren<ShortcutSlot>().Select(x =>
                    $"{x.name}={Icon(x.transform.GetChild(0).GetComponent<Image>())}{(x.transform.GetChild(1).GetComponent<Image>().color.g < 1 ? "*" : "")}")));
            }

            GameObject inventory = GameObject.Find("Inventory");
            if (inventory != null)
                Console.WriteLine("  Inventory: " + string.Join(", ", inventory.GetComponentsInChildren<InventorySlot>().Where(x => x.gameObject.activeSelf).Select(x => x.name)) +
                                  $" | info: {inventory.GetComponentsInChildren<TextMeshProUGUI>()[0].text}");
        }

        private static string Slots(EquipmentObjectManager p_manager)
        {
            // An empty slot prints "-". A filled slot prints the item plus its spawned object's
            // name, parent bone and local position, or "no prefab" when no object was spawned.
            return string.Join(" | ", p_manager.Slots.Select(x => $"{x.Definition.name}: " + (!x.HasItem ? "-"
                : $"{x.ItemStack.Item.Name} [{(x.GO != null ? $"{x.GO.name} on {x.GO.transform.parent.name} at {x.GO.transform.localPosition}{(x.GO.activeSelf ? "" : ", hidden")}" : "no prefab")}]")));
        }

        /// <summary>
        /// Prints "-" when the image is inactive or has no sprite; otherwise it prints the sprite's
        /// name.
        /// </summary>
        private static string Icon(Image p_image) => p_image.gameObject.activeSelf && p_image.sprite != null ? p_image.sprite.name : "-";

        private static string Name(Item p_item) => p_item?.Name ?? "-";
    }
}
