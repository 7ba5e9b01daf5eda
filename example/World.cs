/*
 * Builds a whole equipment scene in code, with no scene files or serialized assets. It creates
 * every definition, category, cloth scheme and UI scheme as a ScriptableObject and passes its
 * field values through With under their field names. Construction follows a fixed order:
 * definitions and categories come first, then the scene container and Zenject installer, then the
 * player and guard containers and their items. After that come the HUD, inventory and equipment
 * view trees under a Canvas, which then go to UiSceneManager, and finally the quest before
 * Scene.Initialize. Prefabs and runtime templates sit under an inactive Prefabs node. Frame
 * advances time by hand for the animator, the UI and DOTween.
 */
using System;
using System.Linq;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Animator.Logic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.Save.Data;
using ElleLia.Core.Statistics.Data;
using ElleLia.Core.Statistics.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Presentation;
using ElleLia.VF.Items.Inventory.Equipment.Quests.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Items.Inventory.Presentation;
using ElleLia.VF.Save.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace ElleLia.Example
{
    public class World
    {
        /// <summary>
        /// Shared by the categories, the character slot lists and the equipment panel. Program also
        /// reads Body to report the cloth slot.
        /// </summary>
        public readonly EquipmentSlotDefinitionSO Hand, SecondHand, Quiver, Body;
        /// <summary>
        /// Armor has ID 1 and base value 10; Strength has ID 2 and base value 5. Both characters
        /// get both statistics.
        /// </summary>
        public readonly StatisticDefinitionSO Armor, Strength;
        /// <summary>
        /// Leather Armor adds an Armor modifier of 5 and Iron Armor one of 8, and ClothSets marks
        /// the two as incompatible.
        /// </summary>
        public readonly ClothSchemeSO LeatherArmor, IronArmor;
        public readonly ClothSetsDatabaseSO ClothSets;
        public readonly EquippableItemCategoriesDatabase Categories;
        public readonly EquipableValueModifierSO ValueModifier;
        public readonly SceneContainer Scene;
        public readonly ObjectContainer Player, Npc;
        public readonly EquipmentPlayerManager PlayerEquipment;
        /// <summary>
        /// The guard uses the plain EquipmentObjectManager, while the player gets
        /// EquipmentPlayerManager with hands, shortcuts and tools.
        /// </summary>
        public readonly EquipmentObjectManager NpcEquipment;
        public readonly InventoryObjectManager Inventory;
        public readonly AnimatorObjectManager Animator;
        public readonly UiSceneManager Ui;
        public readonly SaveSceneManager Saves;
        public readonly EquipItemQuestNode Quest;
        /// <summary>
        /// These HUD parts are kept so that PrintState can read them directly.
        /// </summary>
        public readonly Image ToolIcon;
        public readonly TextMeshProUGUI ShortcutKey;
        public readonly CanvasGroup ShortcutsBar;
        public readonly Transform Canvas;

        /// <summary>
        /// The field initializer runs before the constructor body, so this node exists by the time
        /// Prefab and the view builders parent objects to it.
        /// </summary>
        private readonly GameObject _prefabs = Node("Prefabs");

        public World()
        {
            // Deactivating the root keeps every prefab and template beneath it inactive and hidden
            // from GameObject.Find.
            _prefabs.SetActive(false);
            // The tag makes this camera the one Unity returns as Camera.main.
            Node("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";

            Hand = SlotDefinition("Hand");
            SecondHand = SlotDefinition("SecondHand");
            Quiver = SlotDefinition("Quiver");
            Body = SlotDefinition("Body");
            EquipmentBoneDefinitionSO rightHand = Asset<EquipmentBoneDefinitionSO>("Right_Hand_Definition");
            EquipmentBoneDefinitionSO leftHand = Asset<EquipmentBoneDefinitionSO>("Left_Hand_Definition");
            EquipmentBoneDefinitionSO back = Asset<EquipmentBoneDefinitionSO>("Back_Definition");
            EquipmentBoneDefinitionSO spine = Asset<EquipmentBoneDefinitionSO>("Spine_Definition");
            // Each ID is set explicitly, so the statistics can later be looked up through
            // ElementID.
            Armor = Asset<StatisticDefinitionSO>("Armor").With("_elementID", new UintID(1)).With("_baseValue", 10f);
            Strength = Asset<StatisticDefinitionSO>("Strength").With("_elementID", new UintID(2)).With("_baseValue", 5f);

            AnimationActionSO select = Asset<AnimationActionSO>("Select");
            AnimationActionSO deselect = Asset<AnimationActionSO>("Deselect");
            // Kept in its own variable because it is used both in the bow set and as the bows
            // category's custom animation.
            AnimationDataSO bowSelect = Clip("Bow_Draw", 1f);
            // The tool set defines select and deselect at 0.5 s each. The bow set lists only a 1 s
            // select and gets the tool set as its fallback data.
            AnimationSetSO toolSet = AnimationSet("Tool_Set", null, (select, Clip("Tool_Select", 0.5f)), (deselect, Clip("Tool_Deselect", 0.5f)));
            AnimationSetSO bowSet = AnimationSet("Bow_Set", toolSet, (select, bowSelect));

            ItemCategorySO tools = Asset<ItemCategorySO>("Tools");
            tools.ItemAnimationSet = toolSet;
            ItemCategorySO bows = Asset<ItemCategorySO>("Bows");
            bows.ItemAnimationSet = bowSet;
            ItemCategorySO shields = Asset<ItemCategorySO>("Shields");
            ItemCategorySO arrows = Asset<ItemCategorySO>("Arrows");
            ItemCategorySO clothes = Asset<ItemCategorySO>("Clothes");
            ItemCategorySO food = Asset<ItemCategorySO>("Food");
            // The last two flags, shortcut and animation, are true only for tools and bows.
            // Shields, arrows and clothes can't be shortcut and play no select or deselect
            // animation.
            EquippableItemCategorySO bowsCategory = Category("Bows_SO", bows, Hand, rightHand, "Bow", true, true);
            // Ties the bow's select clip to the left-hand bone and to an object named "Bow_Drawn".
            bowsCategory.CustomAnimationsData = new[] { new EquippableItemCategorySO.CustomAnimationData { Animation = bowSelect, Bone = leftHand, GameObjectName = "Bow_Drawn" } };
            Categories = Asset<EquippableItemCategoriesDatabase>("Categories");
            // Food is given no equippable category here, so the Apple has no slot.
            Categories.Elements = new[]
            {
                Category("Tools_SO", tools, Hand, rightHand, "Tool", true, true), bowsCategory,
                Category("Shields_SO", shields, SecondHand, leftHand, "Shield", false, false),
                Category("Arrows_SO", arrows, Quiver, back, "Quiver", false, false),
                Category("Clothes_SO", clothes, Body, spine, "Cloth", false, false)
            };

            // Leather Armor uses one shared prefab and transform, raised 0.1 on the local Y axis,
            // plus equip and unequip sound events.
            LeatherArmor = ClothScheme("Leather Armor", 200, clothes, new EquippableItemData()
                .With("_prefab", Prefab("LeatherArmorPrefab"))
                .With("_commonTransform", new EquippableItemData.EquipTransform { LocalPosition = new Vector3(0, 0.1f, 0) })
                .With("_equipEvent", new AK.Wwise.Event { Name = "Play_Cloth_Equip" })
                .With("_unEquipEvent", new AK.Wwise.Event { Name = "Play_Cloth_Unequip" })
                .With("_statModifiers", new[] { new StatModifiersReference(Armor.ElementID, new StatisticModifier(5)) }));
            // Iron Armor uses separate prefabs: a player prefab forced onto the back bone at Y
            // 0.2, plus female and male prefabs. The guard is created female.
            IronArmor = ClothScheme("Iron Armor", 201, clothes, new EquippableItemData()
                .With("_seperatePlayerSettings", true)
                .With("_prefabPolicy", EquippableItemData.PrefabsType.Separate)
                .With("_playerPrefab", Prefab("IronArmorPlayerPrefab"))
                .With("_forcedPlayerBone", back)
                .With("_playerTransform", new EquippableItemData.EquipTransform { LocalPosition = new Vector3(0, 0.2f, 0) })
                .With("_femalePrefab", Prefab("IronArmorFemalePrefab"))
                .With("_malePrefab", Prefab("IronArmorMalePrefab"))
                .With("_statModifiers", new[] { new StatModifiersReference(Armor.ElementID, new StatisticModifier(8)) }));
            ClothSets = Asset<ClothSetsDatabaseSO>("ClothSets")
                .With("_incompatibleClothElements", new[] { new IncompatibleClothElements { Element1 = LeatherArmor, Element2 = IronArmor } });
            // The value multiplier is derived from the Armor statistic using multiplication.
            ValueModifier = Asset<EquipableValueModifierSO>("EquipmentValue")
                .With("_statToValueCalcType", ValueCalculationType.Multiplication)
                .With("_statsToValue", new[] { new StatisticToValue { StatisticDefinition = Armor } });

            // Hands the select and deselect actions and the equipment save register to the scene
            // installer.
            EquipmentSceneConfigSO config = Asset<EquipmentSceneConfigSO>("EquipmentSceneConfig")
                .With("_selectAnimDefinition", select)
                .With("_deselectAnimDefinition", deselect)
                .With("_eqStackSaveRegister", Asset<RegisterDefinitionSO>("EqStackRegister").With("_guid", "5f0c3bb2-3d0e-4c55-9d59-0c7a4b0e1d2a"));

            // Categories, cloth sets and the bone database are given at project level; everything
            // later in the constructor works inside this scene.
            Scene = new SceneContainer(new ProjectContainer(Categories, ClothSets, Asset<EquipmentBonesDatabaseSO>("Bones")));
            DiContainer diContainer = new DiContainer();
            diContainer.Bind<ISceneContainer>().FromInstance(Scene);
            EquipmentSceneInstallerSO installer = Asset<EquipmentSceneInstallerSO>("EquipmentSceneInstaller").With("_config", config);
            // Injection runs before InstallBindings so that the installer's injected members are
            // filled first; ResolveRoots then builds what was bound.
            diContainer.Inject(installer);
            installer.InstallBindings();
            diContainer.ResolveRoots();
            // The UI input layout is enabled before the characters exist.
            new InputSceneManager(Scene).EnableLayout(InputLayout.UI);
            Saves = new SaveSceneManager(Scene);

            // The player gets all four slots and four bones, and only its tag adds an animator
            // installer. The guard gets Hand and Body with the right-hand and spine bones.
            Player = Character("Player", "Player", Gender.Male, SlotType.PLAYER, new[] { Hand, SecondHand, Quiver, Body }, (rightHand, "RightHand"), (leftHand, "LeftHand"), (back, "Back"), (spine, "Spine"));
            Npc = Character("Guard", "Npc", Gender.Female, SlotType.NPC, new[] { Hand, Body }, (rightHand, "RightHand"), (spine, "Spine"));
            PlayerEquipment = Player.GetElement<EquipmentPlayerManager>();
            NpcEquipment = Npc.GetElement<EquipmentObjectManager>();
            Inventory = Player.GetElement<InventoryObjectManager>();
            Animator = Player.GetElement<AnimatorObjectManager>();

            // BowString is the bow's first child, so GetChild(0) hands it to the
            // TransformDispatcher.
            GameObject bow = Prefab("BowPrefab");
            Node("BowString", bow.transform);
            bow.AddComponent<TransformDispatcher>().With("_targetTransform", bow.transform.GetChild(0));
            Inventory.AddItem(new UniversalEquipmentItem(PlainItem("Axe", 100, tools), Prefab("AxePrefab")));
            // Unlike the other tools, the Pickaxe carries an upgrade adding a Strength modifier of
            // 3.
            Inventory.AddItem(new UpgradeableEquipmentItem(PlainItem("Pickaxe", 101, tools), Prefab("PickaxePrefab"),
                new UpgradesController(new ItemUpgrade(new StatModifiersReference(Strength.ElementID, new StatisticModifier(3))))));
            Inventory.AddItem(new UniversalEquipmentItem(PlainItem("Bow", 102, bows), bow));
            Inventory.AddItem(new UniversalEquipmentItem(PlainItem("Shield", 103, shields), Prefab("ShieldPrefab")));
            Inventory.AddItem(new UniversalEquipmentItem(PlainItem("Arrows", 104, arrows), Prefab("ArrowsPrefab")));
            Inventory.AddItem(LeatherArmor.CreateItem());
            Inventory.AddItem(IronArmor.CreateItem());
            Inventory.AddItem(PlainItem("Apple", 105, food));
            // The guard's armor goes into the guard's own inventory. The value AddItem returns is
            // passed straight to Equip.
            NpcEquipment.Equip(Npc.GetElement<InventoryObjectManager>().AddItem(IronArmor.CreateItem()));

            // Each scheme's panel name must match a node built below: "Inventory", "Equipment",
            // "HUD" and "EQ_Shortcuts (SubPanel)".
            InventoryUIControllerSchemeSO inventoryScheme = Asset<InventoryUIControllerSchemeSO>("InventoryScheme").With("_panelName", "Inventory");
            EquipmentUIControllerSchemeSO equipmentScheme = Asset<EquipmentUIControllerSchemeSO>("EquipmentScheme")
                .With("_panelName", "Equipment")
                .With("_inventoryControllerScheme", inventoryScheme)
                .With("_sfxCollection", new EquipmentUISFXCollection { SlotButtonSFX = new AK.Wwise.Event { Name = "Play_UI_Slot" }, DragEndButtonSFX = new AK.Wwise.Event { Name = "Play_UI_Drop" } });
            Transform canvas = Canvas = Node("Canvas").transform;
            (ToolIcon, ShortcutKey, ShortcutsBar) = HudView(canvas);
            InventoryView(canvas);
            EquipmentView(canvas);
            // The shortcuts bar is given a visible time of 2 s, and the HUD scheme is pointed at
            // the Hand slot.
            Ui = new UiSceneManager(Scene, canvas,
                Asset<EquipmentHUDControllerSchemeSO>("HUDScheme").With("_panelName", "HUD").With("_shortcutsBarVisibleTime", 2f).With("_handSlotDefinition", Hand),
                inventoryScheme, equipmentScheme,
                Asset<EqPanelShortcutsControllerSchemeSO>("EqShortcutsScheme").With("_panelName", "EQ_Shortcuts (SubPanel)")
                    .With("_inventoryControllerScheme", inventoryScheme).With("_eqControllerScheme", equipmentScheme));

            // The quest targets the Iron Armor scheme. It is initialized on the player, enabled
            // and added to the scene before Scene.Initialize runs.
            Quest = Asset<EquipItemQuestNode>("EquipIronArmorQuest").With("_itemScheme", IronArmor);
            Quest.Initialize(Player);
            Quest.Enable();
            Scene.AddElement(Quest);
            Scene.Initialize();
        }

        /// <summary>
        /// Time.deltaTime is assigned first so that the animator and UI updates read this step.
        /// DOTween then gets the same value for both its scaled and unscaled time.
        /// </summary>
        public void Frame(float p_deltaTime)
        {
            Time.deltaTime = p_deltaTime;
            Animator.Update();
            Ui.Update();
            DG.Tweening.DOTween.ManualUpdate(p_deltaTime, p_deltaTime);
        }

        /// <summary>
        /// Builds the character object, its installers and named bone nodes under it, then wraps
        /// and initializes it. p_spawnPrefabs limits which slot type spawns prefabs.
        /// </summary>
        private ObjectContainer Character(string p_name, string p_tag, Gender p_gender, SlotType p_spawnPrefabs,
            EquipmentSlotDefinitionSO[] p_slots, params (EquipmentBoneDefinitionSO Definition, string Name)[] p_bones)
        {
            GameObject character = Node(p_name);
            character.tag = p_tag;
            character.AddComponent<UnityEngine.Animator>();
            character.AddComponent<InventoryObjectInstaller>();
            character.AddComponent<StatisticsObjectInstaller>().With("_statistics", new[] { Armor, Strength });
            if (p_tag == "Player")
                character.AddComponent<AnimatorObjectInstaller>();
            character.AddComponent<EquipmentObjectInstaller>().With("_data", new EquipmentObjectData()
                .With("_allowedSlots", p_slots)
                .With("_slotsToSpawnPrefabs", p_spawnPrefabs)
                .With("_mainHandSlot", Hand)
                .With("_secondHandSlot", SecondHand)
                .With("_quiverHandSlot", Quiver)
                .With("_bonesMap", new EquipmentBonesMap
                {
                    Bones = p_bones.Select(x => new EquipmentBone { BoneDefinitionSo = x.Definition, BoneTransform = Node(x.Name, character.transform).transform }).ToArray()
                }));
            ObjectContainer container = new ObjectContainer(Scene, character, p_gender);
            container.Initialize();
            return container;
        }

        /// <summary>
        /// The Shortcut_HUD entry lives under the inactive prefabs node and is given as the runtime
        /// template of the bar element. The icon, key text and bar are returned for the public
        /// fields.
        /// </summary>
        private (Image, TextMeshProUGUI, CanvasGroup) HudView(Transform p_canvas)
        {
            GameObject hud = Node("HUD", p_canvas);
            Image toolIcon = Node("Tool_Icon", Node("Tool", hud.transform).transform).AddComponent<Image>();
            GameObject shortcut = Node("Shortcut", hud.transform);
            TextMeshProUGUI shortcutKey = Node("Shortcut_Key", shortcut.transform).AddComponent<TextMeshProUGUI>();
            GameObject bar = Node("Canvas_Group", hud.transform);
            CanvasGroup canvasGroup = bar.AddComponent<CanvasGroup>();

            GameObject entry = Node("Shortcut_HUD", _prefabs.transform);
            entry.AddComponent<EquipmentShortcutHUD>()
                .With("_itemIcon", Node("Icon", entry.transform).AddComponent<Image>())
                .With("_frame", Node("Frame", entry.transform).AddComponent<Image>())
                .With("_highlightedFrame", Node("Highlighted_Frame", entry.transform).AddComponent<Image>())
                .With("_shortcutName", Node("Key", entry.transform).AddComponent<TextMeshProUGUI>());
            // The panel elements are the HUD root, the Tool node (the icon's parent), the Shortcut
            // node, and the bar with its entry template.
            Panel(hud, Element(hud), Element(toolIcon.transform.parent.gameObject), Element(shortcut), Element(bar, entry));
            return (toolIcon, shortcutKey, canvasGroup);
        }

        /// <summary>
        /// The Inventory_Slot template is attached to the Grid element. The panel starts inactive,
        /// so it stays hidden until opened.
        /// </summary>
        private void InventoryView(Transform p_canvas)
        {
            GameObject inventory = Node("Inventory", p_canvas);
            GameObject slot = Node("Inventory_Slot", _prefabs.transform);
            slot.AddComponent<InventorySlot>();
            GameObject info = Node("Info", inventory.transform);
            Node("Item_Info", info.transform).AddComponent<TextMeshProUGUI>();
            Panel(inventory, Element(inventory), Element(Node("Grid", inventory.transform), slot), Element(info));
            inventory.SetActive(false);
        }

        private void EquipmentView(Transform p_canvas)
        {
            GameObject equipment = Node("Equipment", p_canvas);
            GameObject slots = Node("Slots", equipment.transform);
            // Builds one EQ_<slot> reference per slot definition, each with its own highlight,
            // icon, frame and amount children.
            foreach (EquipmentSlotDefinitionSO definition in new[] { Hand, SecondHand, Quiver, Body })
            {
                GameObject slot = Node($"EQ_{definition.name}", slots.transform);
                slot.AddComponent<EquipmentUiSlotRef>()
                    .With("_slot", definition)
                    .With("_hoverHighlight", Node("Highlight", slot.transform))
                    .With("_icon", Node("Icon", slot.transform).AddComponent<Image>())
                    .With("_frame", Node("Frame", slot.transform).AddComponent<Image>())
                    .With("_amount", Node("Amount", slot.transform).AddComponent<TextMeshProUGUI>());
            }

            GameObject shortcuts = Node("EQ_Shortcuts (SubPanel)", equipment.transform);
            GameObject shortcutSlots = Node("Shortcut_Slots", shortcuts.transform);
            // Builds eight shortcut slots. Icon is created before Frame, which fixes the child
            // indices that PrintState reads.
            for (int i = 1; i <= 8; i++)
            {
                GameObject slot = Node($"Shortcut_{i}", shortcutSlots.transform);
                slot.AddComponent<Button>();
                EventTrigger trigger = slot.AddComponent<EventTrigger>();
                ShortcutSlot shortcutSlot = slot.AddComponent<ShortcutSlot>()
                    .With("_frameColor", new Color(1, 1, 1))
                    .With("_hoveredFrameColor", new Color(1, 0.8f, 0))
                    .With("_icon", Node("Icon", slot.transform).AddComponent<Image>())
                    .With("_frame", Node("Frame", slot.transform).AddComponent<Image>())
                    .With("_slotClickSFX", new AK.Wwise.Event { Name = "Play_UI_Shortcut" });
                // Pointer enter and exit on each slot are forwarded to the slot's select and
                // deselect publishers.
                trigger.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerEnter, callback = _ => shortcutSlot.PublishOnSelect() });
                trigger.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerExit, callback = _ => shortcutSlot.PublishOnDeselect() });
            }

            // The subpanel and the main panel each get their own PanelReferences, and both start
            // inactive.
            Panel(shortcuts, Element(shortcuts), Element(shortcutSlots));
            Panel(equipment, Element(equipment), Element(slots));
            shortcuts.SetActive(false);
            equipment.SetActive(false);
        }

        private static void Panel(GameObject p_view, params PanelElement[] p_elements)
        {
            p_view.AddComponent<PanelReferences>().With("_panelElements", p_elements);
        }

        /// <summary>
        /// Without a template the element has no runtime template; only the HUD bar and inventory
        /// grid pass one.
        /// </summary>
        private static PanelElement Element(GameObject p_root, GameObject p_template = null)
        {
            return new PanelElement().With("_transform", p_root.transform).With("_runtimeElementTemplate", p_template);
        }

        private EquippableItemCategorySO Category(string p_name, ItemCategorySO p_category, EquipmentSlotDefinitionSO p_slot,
            EquipmentBoneDefinitionSO p_bone, string p_objectName, bool p_shortcut, bool p_animated)
        {
            EquippableItemCategorySO category = Asset<EquippableItemCategorySO>(p_name);
            category.ItemCategory = p_category;
            category.SlotDefinition = p_slot;
            category.boneDefinition = p_bone;
            // Every category allows prefab spawning for both player and NPC slots.
            category.SpawnPrefabRestriction = SlotType.PLAYER | SlotType.NPC;
            category.GameObjectName = p_objectName;
            category.CanBeShortcuted = p_shortcut;
            category.CanPlaySelectAnimation = p_animated;
            category.CanPlayDeselectAnimation = p_animated;
            return category;
        }

        private static ClothSchemeSO ClothScheme(string p_name, uint p_id, ItemCategorySO p_category, EquippableItemData p_data)
        {
            // The scheme's ID and item data come from the arguments. Its icon is a new sprite
            // named after the scheme.
            return Asset<ClothSchemeSO>(p_name).With("_elementID", new UintID(p_id)).With("_data", new ClothData()
                .With("_name", p_name).With("_icon", new Sprite { name = p_name }).With("_category", p_category)
                .With("_equippableData", p_data));
        }

        private static Item PlainItem(string p_name, uint p_id, ItemCategorySO p_category)
        {
            // A new Guid is drawn on every call, so two calls with the same name and ID still give
            // distinct items.
            return new Item(new UlongID(p_id, 0), Guid.NewGuid(),
                new ItemData().With("_name", p_name).With("_icon", new Sprite { name = p_name }).With("_category", p_category));
        }

        private GameObject Prefab(string p_name)
        {
            // Prefabs sit under the inactive prefabs node, each with one material on a
            // MeshRenderer and a Collider.
            GameObject prefab = Node(p_name, _prefabs.transform);
            prefab.AddComponent<MeshRenderer>().materials = new[] { new Material() };
            prefab.AddComponent<Collider>();
            return prefab;
        }

        private static AnimationDataSO Clip(string p_name, float p_length)
        {
            AnimationDataSO data = Asset<AnimationDataSO>(p_name);
            data.Animation = new AnimationClip { name = p_name, length = p_length };
            return data;
        }

        private static AnimationSetSO AnimationSet(string p_name, AnimationSetSO p_fallback, params (AnimationActionSO Action, AnimationDataSO Animation)[] p_animations)
        {
            return Asset<AnimationSetSO>(p_name).With("_fallbackData", p_fallback)
                .With("_animations", p_animations.Select(x => new AnimationSetEntry { Action = x.Action, Animation = x.Animation }).ToArray());
        }

        private static EquipmentSlotDefinitionSO SlotDefinition(string p_name)
        {
            EquipmentSlotDefinitionSO definition = Asset<EquipmentSlotDefinitionSO>(p_name);
            // Empty-slot icons are given sprites named "<slot>_Empty", for example "Hand_Empty".
            definition.Icon = new Sprite { name = $"{p_name}_Empty" };
            return definition;
        }

        private static T Asset<T>(string p_name) where T : ScriptableObject, new()
        {
            // CreateInstance is used rather than new, and the name is set so the asset can be
            // identified in logs and lookups by name.
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = p_name;
            return asset;
        }

        private static GameObject Node(string p_name, Transform p_parent = null)
        {
            GameObject node = new GameObject(p_name);
            // With a null parent the node stays at the scene root. Passing false keeps its local
            // transform rather than its world position.
            node.transform.SetParent(p_parent, false);
            return node;
        }
    }
}
