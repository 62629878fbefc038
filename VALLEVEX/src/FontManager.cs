/*
 * Loads the Cairo regular and bold font files from an AppFonts folder next to the executable into
 * a private font collection once, then builds control fonts from that family. Create and Make
 * produce fonts and fall back to regular when a style is missing. Apply walks a control tree and
 * replaces every font, keeping each control's size and style unless overrides are given, then
 * handles strips, grids and tabs. Every public entry point calls EnsureLoaded first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VALLEVEX
{
public static class FontManager
{
    private static PrivateFontCollection _pfc;
    private static FontFamily _family;

    /// <summary>
    /// The family is cached only after at least one file has loaded. If none did, the method
    /// throws, and the next call tries again with a fresh collection.
    /// </summary>
    public static void EnsureLoaded()
    {
        if (_family != null) return;

        string exeDir = AppDomain.CurrentDomain.BaseDirectory;
        string fontsDir = Path.Combine(exeDir, "AppFonts");

        _pfc = new PrivateFontCollection();
        TryAdd(Path.Combine(fontsDir, "Cairo-Regular.ttf"));
        TryAdd(Path.Combine(fontsDir, "Cairo-Bold.ttf"));

        if (_pfc.Families.Length == 0)
            throw new InvalidOperationException("لم يتم العثور على ملفات الخط في مجلد fonts.");

        // أول عائلة = "Cairo" فعلياً (لأن الاسم داخل الخط كذلك)
        _family = _pfc.Families[0];
    }

    private static void TryAdd(string path)
    {
        if (File.Exists(path))
            _pfc.AddFontFile(path);
    }

    public static Font Create(float size, FontStyle style = FontStyle.Regular)
    {
        EnsureLoaded();
        if (!_family.IsStyleAvailable(style))
            style = FontStyle.Regular;
        return new Font(_family, size, style, GraphicsUnit.Point);
    }

    /// <summary>
    /// Takes the size and style from basis unless they are given; for example, Make(f,
    /// FontStyle.Bold) keeps f's point size and asks for bold Cairo.
    /// </summary>
    public static Font Make(Font basis, FontStyle? weight = null, float? size = null)
    {
        EnsureLoaded();
        var style = weight ?? basis.Style;
        var emSize = size ?? basis.Size;

        // إن كان الوزن غير متاح في الخط الخاص
        if (!_family.IsStyleAvailable(style))
            style = FontStyle.Regular;

        return new Font(_family, emSize, style, GraphicsUnit.Point);
    }

    public static void Apply(Control root, float? size = null, FontStyle? style = null)
    {
        EnsureLoaded();
            ApplyRecursive(root, size, style);

        ApplySpecialCases(root);
    }

    /// <summary>
    /// Goes depth-first over the whole tree, root included. Labels, link labels and buttons are
    /// switched to compatible rendering, so their text is drawn with GDI+.
    /// </summary>
    private static void ApplyRecursive(Control c, float? size, FontStyle? style)
    {
        // خطّ عام
        c.Font = Make(c.Font, style, size);

        // ملاحظة: هذه الخاصية تنطبق على وسوم WinForms التقليدية
        if (c is Label lbl) lbl.UseCompatibleTextRendering = true;
        if (c is LinkLabel llb) llb.UseCompatibleTextRendering = true;
        if (c is Button btn) btn.UseCompatibleTextRendering = true;

        foreach (Control child in c.Controls)
            ApplyRecursive(child, size, style);
    }

    /// <summary>
    /// Strips are looked up only among root's direct children, while grids and tab controls are
    /// found at any depth through FindControls. The grid font is set before the header and cell
    /// styles, so a style without its own font falls back to the new grid font; headers are made
    /// bold.
    /// </summary>
    private static void ApplySpecialCases(Control root)
    {
        // 1) الشريط والتولولباب والستاتس بار
        foreach (var ms in root.Controls.OfType<MenuStrip>())
            ms.Font = Make(ms.Font);

        foreach (var ts in root.Controls.OfType<ToolStrip>())
            ts.Font = Make(ts.Font);

        foreach (var ss in root.Controls.OfType<StatusStrip>())
            ss.Font = Make(ss.Font);

        // 2) DataGridView: خط الخلايا + خط الهيدر
        foreach (var dgv in FindControls<DataGridView>(root))
        {
            dgv.Font = Make(dgv.Font);
            dgv.ColumnHeadersDefaultCellStyle.Font =
                Make(dgv.ColumnHeadersDefaultCellStyle.Font ?? dgv.Font, FontStyle.Bold);
            dgv.DefaultCellStyle.Font =
                Make(dgv.DefaultCellStyle.Font ?? dgv.Font);
        }

        // 3) TabControl: خط التبويب
        foreach (var tab in FindControls<TabControl>(root))
        {
            tab.Font = Make(tab.Font);
        }
    }

    /// <summary>
    /// Yields descendants depth-first, each parent before its children, excluding root itself.
    /// </summary>
    private static IEnumerable<T> FindControls<T>(Control root) where T : Control
    {
        foreach (Control c in root.Controls)
        {
            if (c is T t) yield return t;

            foreach (var inner in FindControls<T>(c))
                yield return inner;
        }
    }

    /// <summary>
    /// Only forms that are open at the time of the call are updated.
    /// </summary>
    public static void ApplyToAllOpenForms(float? size = null, FontStyle? style = null)
    {
        foreach (Form f in Application.OpenForms)
            Apply(f,size, style);
    }
}
}
