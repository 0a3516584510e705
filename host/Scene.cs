/*
 * Builds in code the object tree the game expects and fills in the component fields it needs.
 * Build makes an inactive root, then a camera, a SoundLib, the LevelManager with its three
 * TButtons, and the lock panel. It then calls BuildUI and BuildLevels and returns the root for
 * Host to activate. The static root, lm and buttons fields are shared by every part of this class,
 * so root and lm must exist before BuildUI and Level run. Content builders make parentless
 * "content" objects, and Level moves them under their level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's Unity scene held, with the fields its inspector set. Everything
/// sits under one root that stays inactive until the build is done, so Awake sees a whole scene.
/// </summary>
public static partial class Scene
{
    /// <summary>
    /// The scene root; every object Build makes is a child of it, so activating it starts the whole
    /// scene at once.
    /// </summary>
    public static GameObject root;
    /// <summary>
    /// The one LevelManager; Host and the level builders reach the game through it.
    /// </summary>
    public static LevelManager lm;
    /// <summary>
    /// Every button made by Btn, keyed by its object name, for Host's "click" command.
    /// </summary>
    public static Dictionary<string, Button> buttons;

    public static GameObject Build(bool debug)
    {
        // A new dictionary on each build, so buttons of an earlier scene cannot be found.
        buttons = new Dictionary<string, Button>();
        root = new GameObject("Scene");
        // Deactivated before any child is added, so no Awake runs on a half-built scene.
        root.SetActive(false);

        var cam = Obj("Main Camera", root.transform);
        cam.AddComponent<Camera>();
        // Placed 10 units back on z, facing the objects built at z = 0.
        cam.transform.position = new Vector3(0, 0, -10);

        Obj("SoundLib", root.transform).AddComponent<SoundLib>();

        lm = Obj("LevelManager", root.transform).AddComponent<LevelManager>();
        lm.debugMode = debug;
        // A sprite directly under the root rather than under the level manager.
        lm.sr_bg_aboveDynObj = Sr("bg_aboveDynObj", root.transform);

        lm.btns = new List<TButton>();
        // Three buttons at x = (i - 1) * 3 and y = -4: i = 0, 1 and 2 give x = -3, 0 and 3; index
        // stays 0-based.
        for (int i = 0; i < 3; i++)
        {
            var b = Obj("btn" + (i + 1), root.transform).AddComponent<TButton>();
            b.transform.position = new Vector3((i - 1) * 3, -4);
            b.index = i;
            // Two background sprites; the pattern and square renderers start disabled.
            b.bg_sps = Sps(2);
            b.sr_bg = Sr("bg", b.transform);
            b.sr_pattern = Sr("pattern", b.transform);
            b.sr_pattern.enabled = false;
            b.sr_sq = Sr("sq", b.transform);
            b.sr_sq.enabled = false;
            lm.btns.Add(b);
        }

        // The lock panel's retry and download buttons call the Taptap component, and both start
        // hidden.
        var tt = Obj("Taptap", root.transform).AddComponent<TaptapScript>();
        lm.taptap = tt;
        lm.panel_lock = Obj("panel_lock", root.transform).AddComponent<PanelTaptap>();
        lm.panel_lock.txt_state = Txt("txt_state", lm.panel_lock.transform);
        lm.panel_lock.btn_retry = Btn("retry", lm.panel_lock.transform, tt.StartTaptap).gameObject;
        lm.panel_lock.btn_download = Btn("download", lm.panel_lock.transform, tt.Download).gameObject;
        lm.panel_lock.btn_retry.SetActive(false);
        lm.panel_lock.btn_download.SetActive(false);

        // Runs after lm exists: BuildUI parents under root, and BuildLevels parents each level
        // under lm.
        lm.uiStuff = BuildUI();
        BuildLevels();
        return root;
    }

    /// <summary>
    /// Creates the UI components and wires each button to its handler. The game panels sit under
    /// ui.UI, while both covers hang directly from root.
    /// </summary>
    static UIStuff BuildUI()
    {
        var ui = Obj("UIStuff", root.transform).AddComponent<UIStuff>();
        ui.UI = Obj("UI", ui.transform);
        var t = ui.UI.transform;

        var game = Obj("panel_game", t);
        ui.panel_game = game.AddComponent<CanvasGroup>();
        ui.group_best = Img("group_best", game.transform);
        ui.txt_best = Txt("txt_best", ui.group_best.transform);
        ui.group_star = Img("group_star", game.transform);
        ui.txt_star = Txt("txt_star", ui.group_star.transform);
        // The star image carries a MulSp of two sprites.
        ui.mul_star = Img("star", ui.group_star.transform).gameObject.AddComponent<MulSp>();
        ui.mul_star.sps = Sps(2);
        ui.txt_curstep = Txt("txt_curstep", game.transform);
        // Only undo is kept in a field; the other game buttons are reachable just through the
        // buttons dictionary.
        ui.btn_undo = Btn("undo", game.transform, ui.onBtn_game_undo);
        Btn("restart", game.transform, ui.onBtn_game_restart);
        Btn("levels", game.transform, ui.onBtn_game_levelSel);
        Btn("note", game.transform, ui.onBtn_game_note);

        ui.panel_levelSel = Obj("panel_levelSel", t).AddComponent<PanelLevelSel>();
        ui.panel_levelSel.grid = Obj("grid", ui.panel_levelSel.transform).transform;
        // The level-entry template: its MulSp has four sprites, matching the four states Status
        // prints, plus a "num" text; it is hidden and has no click handler, yet it is still
        // registered as "tp_level".
        ui.panel_levelSel.tp_btn = Btn("tp_level", ui.panel_levelSel.transform, null);
        ui.panel_levelSel.tp_btn.gameObject.AddComponent<MulSp>().sps = Sps(4);
        Txt("num", ui.panel_levelSel.tp_btn.transform);
        ui.panel_levelSel.tp_btn.gameObject.SetActive(false);
        Btn("option", ui.panel_levelSel.transform, ui.onBtn_levelSel_option);
        Btn("levels_return", ui.panel_levelSel.transform, ui.onBtn_levelSel_return);

        ui.panel_option = Obj("panel_option", t).AddComponent<UIPanelBase>();
        Btn("option_return", ui.panel_option.transform, ui.onBtn_option_return);
        Btn("website", ui.panel_option.transform, ui.onBtn_gotoWebsite);

        ui.panel_note = Obj("panel_note", t).AddComponent<PanelNote>();
        ui.panel_note.txt_title = Txt("txt_title", ui.panel_note.transform);
        var ans = Obj("panel_answer", ui.panel_note.transform).AddComponent<PanelAnswer>();
        ans.txt_total = Txt("txt_total", ans.transform);
        ans.num_level = Txt("num_level", ans.transform);
        ans.img_icon = Img("img_icon", ans.transform);
        ans.img_star = Img("img_star", ans.transform);
        // The answer-dot template uses three sprites and starts hidden.
        ans.tp_dot = Img("tp_dot", ans.transform).gameObject;
        ans.tp_dot.AddComponent<MulSp>().sps = Sps(3);
        ans.tp_dot.SetActive(false);
        ui.panel_note.panel_answer = ans;
        Btn("note_return", ui.panel_note.transform, ui.panel_note.onBtn_return);

        ui.panel_logo = Obj("panel_logo", t).AddComponent<PanelLogoScript>();
        // The logo's CanvasGroup is added here and kept in a field.
        ui.panel_logo.canGroup = ui.panel_logo.gameObject.AddComponent<CanvasGroup>();
        ui.popup = Obj("popup", t).AddComponent<PopupPanel>();

        ui.winningCover = Obj("winningCover", root.transform).AddComponent<LevelPass>();
        // Both covers start at (0, 19) with their own CanvasGroup; Status treats them as shown
        // only when that group's alpha is above 0.
        ui.winningCover.transform.position = new Vector3(0, 19);
        ui.winningCover.canGroup = ui.winningCover.gameObject.AddComponent<CanvasGroup>();
        ui.winningCover.txt_level = Txt("txt_level", ui.winningCover.transform);
        ui.winningCover.go_star = Img("star", ui.winningCover.transform).gameObject;
        Btn("continue", ui.winningCover.transform, ui.winningCover.OnClk_Continue);

        ui.finalCover = Obj("finalCover", root.transform).AddComponent<LevelAllComplete>();
        ui.finalCover.transform.position = new Vector3(0, 19);
        ui.finalCover.canGroup = ui.finalCover.gameObject.AddComponent<CanvasGroup>();
        ui.finalCover.ps = Obj("ps", ui.finalCover.transform).AddComponent<ParticleSystem>();
        Btn("final_continue", ui.finalCover.transform, ui.finalCover.OnClk_Continue);
        // Only the final cover starts inactive; the winning cover stays active and relies on its
        // alpha.
        ui.finalCover.gameObject.SetActive(false);
        return ui;
    }

    /// <summary>
    /// Adds every level in play order under the level manager. Each string's length becomes that
    /// level's star step target.
    /// </summary>
    static void BuildLevels()
    {
        // The only level here built with no content template; its target is 3 steps.
        Level<Tutorial1>("012");

        Level<SimpleDot0>("012", SimpleDotContent());

        // FiveDots
        Level<FiveDots1>("021", SimpleDotContent());
        Level<FiveDots2>("101010101", SimpleDotContent());
        Level<FiveDots3>("12021", SimpleDotContent());
        Level<FiveDots4>("100101", SimpleDotContent());

        // NineDots
        Level<NineDots1>("21212", NineDotContent());
        Level<NineDots2>("12102101", NineDotContent());
        Level<NineDots3>("101012021201", NineDotContent());

        // SevenDots
        Level<SevenDots0>("000221", SevenDotsContent());
        Level<SevenDots1>("0010101010", SevenDotsContent());
        Level<SevenDots2>("012121", SevenDotsContent());

        // BGDye1's content is a bare sprite named "pad", and a ButtonIconHelper with four icons
        // goes on the level object itself.
        Level<BGDye1>("0001112", Obj("pad").AddComponent<SpriteRenderer>().gameObject).gameObject.AddComponent<ButtonIconHelper>().icons = Sps(4);

        // Rotate
        Level<Rotate0>("000000001112", PlanetContent());
        Level<Rotate1>("00000001111122", PlanetContent());
        // Rotate2 alone among the Rotate levels adds a two-icon ButtonIconHelper.
        Level<Rotate2>("200000010", PlanetContent()).gameObject.AddComponent<ButtonIconHelper>().icons = Sps(2);
        Level<RotateClickRight>("02", PlanetContent());
        Level<RotateDirSwitch0>("01", PlanetContent());
        Level<RotateDelay0>("12", PlanetContent());
        Level<RotateDelay2>("12", PlanetContent());
        Level<RotateDelay3>("20", PlanetContent());

        Level<Spiral1>("012111112", SpiralContent());
        Level<Spiral2>("12111111111", SpiralContent());
        Level<Spiral3>("0111012101111112110", SpiralContent());

        Level<SqRing1>("010101211", SqRingContent());
        Level<SqRing2>("01101101211", SqRingContent());
        Level<SqRing3>("11021121112121", SqRingContent());

        Level<Slides1>("000010221221", SlideContent());
        Level<Slides2>("122212101", SlideContent());
        Level<Slides3>("22101010221", SlideContent());

        Level<ShortLine1>("010121", ShortLineContent());
        Level<ShortLine2>("2101101111", ShortLineContent());
        Level<ShortLine3>("101121011", ShortLineContent());

        // Necklace
        Level<Necklace1>("1221222121", NecklaceContent());
        Level<Necklace2>("2212222222222", NecklaceContent());
        Level<Necklace3>("10010001000101", NecklaceContent());
        Level<Necklace4>("1012100121001012121", NecklaceContent());

        // Mirror
        Level<Mirror0>("00101222221010122", MirrorContent<MirrorScript>(3));
        Level<Mirror1>("000122121221", MirrorContent<MirrorScript>(3));
        Level<Mirror2>("111112211", MirrorContent<MirrorScript>(3));

        // DyeDot
        Level<DyeDotSimple0>("11110000", DyeDotContent());
        Level<DyeDot0>("112221111111", DyeDotContent());
        Level<DyeDot1>("111011111111", DyeDotContent());

        // DotTower
        Level<DotTower0>("111100012022211120000201220", DotTowerContent(true));
        Level<DotTower1>("0002000010000200001000200112", DotTowerContent(false));
        // No press reaches the win: button 1 does nothing and the lights are never checked.
        Level<DotTower2>("", DotTowerContent(false)).beta = true;

        // NumFlow
        Level<NumFlow0>("000000000000000011111111122222222222222222222", NumFlowContent());
        Level<NumFlow1>("000000000001111112222222", NumFlowContent());
        Level<NumFlow2>("00000001111122112", NumFlowContent());

        // NumZero
        Level<NumZero0>("00011112", ThreeNumContent());
        Level<NumZero1>("00000222122", ThreeNumContent());
        Level<NumZero2>("00100100", ThreeNumContent());

        // SumUp
        Level<SumUp0>("0112", BigNumContent());
        Level<SumUp1>("00000112", BigNumContent());
        Level<SumUp2>("01200", BigNumContent());

        // NumSqRing
        Level<NumSqRingLevel2>("21210", NumSqContent());
        Level<NumSqRingLevel3>("0012100", NumSqContent());

        // RotateDot
        Level<RotateDot0>("0101111211101", RotateDotContent());
        Level<RotateDot1>("121112111011121101", RotateDotContent());
        Level<RotateDot2>("01111010121", RotateDotContent());

        // StickRotate
        Level<StickRotate0>("01001100211", StickRotateContent());
        Level<StickRotate1>("2220", StickRotateContent());
        Level<StickRotate2>("010120120", StickRotateContent());
        Level<StickRotate3>("2222101", StickRotateContent());

        // RedBlock
        Level<RedBlock0>("1001221101011210", RedBlockContent());
        Level<RedBlock1>("01221001121", RedBlockContent());
        Level<RedBlock2>("21011121", RedBlockContent());

        // ThreeDevice
        Level<ThreeDevice0>("201", DeviceContent());
        Level<ThreeDevice1>("000002111", DeviceContent());
        Level<ThreeDevice2>("000021", DeviceContent());

        // Fez
        Level<Fez0>("01", FezContent());

        // RPS
        Level<RPS0>("00000", RPSContent());

        // Icons
        Level<Icons0>("110011120002", IconContent());

        // An empty solution gives a star target of 0; this level has no content at all.
        Level<TemplateLevel>("").beta = true;

        // ThankYou
        Level<ThankYou>("22101010012122", MirrorContent<ThankYouScript>(9));
    }

    /// <summary>
    /// A level object under the LevelManager, named like its class, with its content template kept
    /// inactive under it and its answer; the star target is the answer's length.
    /// </summary>
    public static T Level<T>(string solution, GameObject content = null) where T : LevelBase
    {
        // The object takes the class name, which Status prints as the level's name.
        var lb = Obj(typeof(T).Name, lm.transform).AddComponent<T>();
        if (content != null)
        {
            // Deactivated and parented under its level, so the template never runs by itself.
            content.SetActive(false);
            content.transform.SetParent(lb.transform);
            lb.tp_dynamicContent = content;
        }
        lb.cur_solution = solution;
        // The star target equals the solution length, e.g. "0112" needs 4 steps.
        lb.steps_star = solution.Length;
        return lb;
    }

    public static GameObject Obj(string name, Transform parent = null)
    {
        var g = new GameObject(name);
        // worldPositionStays is false, so the child keeps its local position, which is the
        // parent's origin for a new object.
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    public static SpriteRenderer Sr(string name, Transform parent)
    {
        var sr = Obj(name, parent).AddComponent<SpriteRenderer>();
        // Each renderer gets a blank sprite, so the sprite is never null.
        sr.sprite = new Sprite();
        return sr;
    }

    public static TextMesh Tm(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<TextMesh>();
    }

    /// <summary>
    /// Returns n distinct blank sprites; callers use the count to set how many states a component
    /// can show.
    /// </summary>
    public static List<Sprite> Sps(int n)
    {
        var list = new List<Sprite>();
        for (int i = 0; i < n; i++) list.Add(new Sprite());
        return list;
    }

    static Text Txt(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static Image Img(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    static Button Btn(string name, Transform parent, Action onClick)
    {
        var g = Obj(name, parent);
        g.AddComponent<Image>();
        var b = g.AddComponent<Button>();
        // A null handler adds no listener; the Action is wrapped so it fits onClick's delegate
        // type.
        if (onClick != null) b.onClick.AddListener(() => onClick());
        // A later button with the same name would replace the entry; the names used here are all
        // distinct.
        buttons[name] = b;
        return b;
    }
}
