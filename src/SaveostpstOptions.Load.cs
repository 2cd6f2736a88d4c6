/*
 * Prepares the options form each time its Load event runs, before the user sees it. The handler
 * resets the close flag and the default save choice, enables saving, adds a suffix to the header
 * label, and runs the by-month radio handler once. It then selects the first file-format entry
 * that matches "PDF", walks the tree view's root nodes into treeNodeList, and fills extensionMap
 * from the static ExtensionEntries table. The table is static and read-only, so every instance of
 * the form shares it. extensionMap and the other fields it fills belong to each form instance. The
 * order matters only at the end: extensionMap is empty of these pairs until the final loop has
 * finished.
 */
namespace CymeFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class SaveostpstOptions : Form
    {
        /// <summary>
        /// Lookup table of string pairs, one pair per row: column 0 is the key and column 1 is the
        /// value copied into extensionMap. A key with commas, such as "txt,mbox" or "pcd,pdd", is
        /// stored whole as one key and is not split into separate keys here. A lookup for "txt"
        /// alone would therefore not match that row unless other code splits the key. Many keys
        /// share the same value, for example "png", "svg" and "pct" each have their own value while
        /// "svg", "cur" and "pnm" share one. The row order is the insertion order used by the load
        /// loop. Because the field is static readonly, the array reference cannot be swapped, but
        /// its cells could still be written.
        /// </summary>
        private static readonly string[,] ExtensionEntries =
        {
            { "csv", "CSV" }, { "txt,mbox", "MBOX" }, { "tga,epsf,ps", "HTML" }, { "xps", "MBOX" },
            { "ppm,0x04", "HTML" }, { "png", "value-5280" }, { "mif", "MIF" }, { "wmf", "EMF" },
            { "svg", "value-5424" }, { "pct", "value-5488" }, { "xwd", "value-5546" }, { "eml,emlx", "value-5424" },
            { "msg", "MSG" }, { "mhtml", "MHTML" }, { "text", "value-5728" }, { "vcf", "MHTML" },
            { "format", "value-5812" }, { "id", "MHTML" }, { "jpeg", "value-5904" }, { "acquire", "value-5994" },
            { "display", "value-6070" }, { "sun", "value-6162" }, { "rgb", "MHTML" }, { "sgi", "value-6222" },
            { "emf", "MHTML" }, { "help", "value-6298" }, { "ico", "EMF" }, { "cur", "value-5424" },
            { "homedir", "value-6376" }, { "psd", "value-6436" }, { "pix", "value-6436" }, { "hpgl", "value-6436" },
            { "icc", "value-6500" }, { "icm", "value-6634" }, { "pict", "value-6682" }, { "pcd,pdd", "value-6736" },
            { "pcds", "value-6846" }, { "pcx", "value-6918" }, { "pdf", "value-6954" }, { "pic", "value-6954" },
            { "key-7002", "value-6954" }, { "pnm", "value-5424" }, { "pwp", "value-7040" }, { "ras", "value-6954" },
            { "rgba", "value-5424" }, { "rla", "value-7110" }, { "rle", "value-6954" }, { "stegano", "value-6954" },
            { "sfw", "value-7040" }, { "tiff", "value-7040" }, { "ttf", "value-7200" }, { "palm", "value-7254" },
            { "key-7280", "value-7292" }, { "xbm", "value-7338" }, { "xpm", "value-7380" }, { "xcf", "value-7438" },
            { "xml", "value-7110" }, { "key-7480", "value-7496" }, { "xv", "value-5424" }, { "mtv", "value-7562" },
            { "bmp", "value-7110" }, { "key-7592", "value-5424" }, { "html", "value-7616" }, { "loose", "value-7656" },
            { "yuv", "value-7732" }, { "gif", "value-7110" }, { "key-7804", "value-7110" }, { "rgb12", "value-6436" },
            { "list", "value-7840" }, { "key-7878", "value-7890" }, { "label", "value-7110" }, { "debug", "value-5424" },
            { "key-7970", "value-7986" }, { "authenticate", "value-8052" }, { "key-8096", "value-7110" }, { "hald", "value-8120" },
            { "identify", "value-7110" }, { "document", "value-8170" }, { "log", "value-6954" }, { "quiet", "value-8238" },
            { "key-8276", "value-6954" }, { "key-8298", "value-8312" }, { "key-8352", "value-7110" }, { "key-8364", "value-8376" },
            { "key-8428", "value-8440" }, { "fx", "value-7890" }, { "key-8496", "value-7110" }, { "key-8506", "value-7110" },
            { "chop", "value-8538" }, { "key-8576", "value-7110" }, { "key-8594", "value-8606" }, { "shave", "value-8638" },
            { "key-8658", "value-5424" }, { "key-8670", "value-7110" }, { "key-8682", "value-5424" }, { "quality", "value-6954" },
            { "size", "value-7110" }, { "key-8738", "value-8750" }, { "key-8798", "value-7110" }, { "key-8810", "value-5424" },
            { "key-8828", "value-7890" }, { "negate", "value-6954" }, { "key-8854", "value-7562" }, { "key-8866", "value-8878" },
            { "repage", "value-8750" }, { "key-8914", "value-6162" }, { "key-8930", "value-8944" }, { "key-8968", "value-8980" },
            { "key-9032", "value-6162" }, { "key-9058", "value-9070" }, { "key-9090", "value-9102" }, { "key-9142", "value-9156" },
            { "key-9256", "value-9270" }, { "key-9416", "value-9102" }, { "page", "value-9442" }, { "key-9542", "value-9556" },
            { "key-9702", "value-5424" }, { "crop", "value-7110" }, { "fsaa", "value-6162" }, { "key-9738", "value-6162" },
            { "key-9762", "value-8878" }, { "draw", "value-9784" }, { "key-9822", "value-9834" }, { "key-9864", "value-5424" },
            { "key-9876", "value-8750" }, { "key-9888", "value-9900" }, { "key-9932", "value-5424" }, { "key-9944", "value-9956" },
            { "key-10018", "value-6376" }, { "key-10030", "value-10042" }, { "key-10076", "value-10088" }, { "key-10118", "value-10130" },
            { "key-10168", "value-5424" }, { "key-10180", "value-6162" }, { "key-10206", "value-10218" }, { "key-10260", "value-10272" },
            { "image", "value-6954" }, { "key-10336", "value-5424" }, { "key-10348", "value-10362" }, { "key-10386", "value-10398" },
            { "key-10430", "value-10442" }, { "key-10468", "value-10490" }, { "key-10544", "value-10490" }, { "affinity", "value-6954" },
            { "key-10584", "value-10596" }, { "key-10618", "value-10630" }, { "key-10672", "value-10688" }, { "coalesce", "value-10734" },
            { "key-10760", "value-10774" }, { "key-10814", "value-10824" }, { "average", "value-7110" }, { "key-10872", "value-10884" },
            { "key-10922", "value-10936" }, { "key-10962", "value-10974" }, { "key-11024", "value-5424" }, { "key-11036", "value-5424" },
            { "layers", "value-11060" }, { "key-11100", "value-7110" }, { "key-11112", "value-11124" }, { "key-11176", "value-11188" },
            { "clut", "value-11234" }, { "combine", "value-11282" }, { "key-11304", "value-11282" }, { "key-11318", "value-11330" },
            { "key-11366", "value-6954" }, { "key-11378", "value-6954" }, { "key-11390", "value-5424" }, { "key-11402", "value-6954" },
            { "shade", "value-6954" }, { "key-11426", "value-5424" }, { "key-11438", "value-5424" }, { "inverse", "value-6954" },
            { "key-11462", "value-5424" }, { "key-11474", "value-5424" }, { "key-11486", "value-5424" }, { "key-11498", "value-11282" },
            { "key-11510", "value-6954" }, { "drawing-order", "value-5424" }, { "key-11534", "value-7110" }, { "key-11546", "value-7110" },
            { "shear", "value-11566" }, { "key-11594", "value-5424" }, { "key-11606", "value-7110" }, { "key-11618", "value-11630" },
            { "key-11652", "value-11664" }, { "key-11708", "value-7110" }, { "key-11720", "value-5424" }, { "key-11732", "value-7110" },
            { "key-11744", "value-7110" }, { "key-11756", "value-11768" }, { "key-11830", "value-11842" }, { "interlace", "value-11906" },
            { "key-11958", "value-7110" }, { "key-11976", "value-11990" }, { "interpolate", "value-12056" }, { "key-12086", "value-11768" },
            { "key-12098", "value-12110" }, { "key-12162", "value-12176" }, { "key-12230", "value-12244" }, { "key-12298", "value-12312" },
            { "key-12366", "value-12378" }, { "key-12404", "value-12416" }, { "key-12468", "value-5424" }, { "key-12482", "value-12494" },
            { "key-12546", "value-12494" }, { "key-12558", "value-12572" }, { "key-12598", "value-12612" }, { "key-12672", "value-5424" },
            { "fuzz", "value-12696" }, { "key-12720", "value-12696" }, { "key-12734", "value-12696" }, { "key-12746", "value-12756" },
            { "key-12804", "value-12818" }, { "key-12854", "value-12866" }, { "alpha", "value-7110" }, { "key-12912", "value-12928" },
            { "key-12970", "value-12996" }, { "key-13062", "value-13074" }, { "key-13124", "value-6954" }, { "key-13146", "value-5424" },
            { "key-13158", "value-13170" }, { "key-13202", "value-7110" }, { "key-13214", "value-13170" }, { "key-13226", "value-5424" },
            { "key-13238", "value-13250" }, { "key-13304", "value-13250" }, { "key-13316", "value-13328" }, { "key-13352", "value-13364" },
            { "profile", "value-13364" }, { "key-13428", "value-13328" }, { "key-13440", "value-13452" }, { "strip", "value-13452" },
            { "key-13500", "value-13512" }, { "key-13534", "value-13546" }, { "key-13568", "value-13580" }, { "key-13602", "value-13614" },
            { "key-13640", "value-13652" }, { "key-13678", "value-13690" }, { "key-13726", "value-7110" }, { "key-13738", "value-13750" },
            { "key-13800", "value-13822" }, { "key-13876", "value-7110" }, { "key-13888", "value-6954" }, { "key-13906", "MHTML" },
            { "key-13918", "value-13930" }, { "key-13978", "MHTML" }, { "key-13990", "value-5424" }, { "key-14002", "value-14012" },
            { "key-14060", "value-14072" }, { "recolor", "value-9900" }, { "key-14146", "value-9900" }, { "key-14162", "value-14174" },
            { "key-14196", "value-14174" }, { "key-14210", "value-5424" }, { "distance", "value-7110" }, { "key-14232", "value-14244" },
            { "key-14284", "value-6162" }, { "key-14296", "value-14308" }, { "key-14354", "value-13328" }, { "key-14366", "value-14378" },
            { "key-14412", "value-14428" }, { "key-14466", "value-13328" }, { "key-14478", "value-13328" }, { "key-14492", "value-14504" },
            { "key-14528", "value-14540" }, { "key-14562", "value-14540" }, { "border", "value-13328" }, { "key-14588", "value-13328" },
            { "key-14600", "value-13328" }, { "key-14614", "value-14626" }, { "key-14692", "value-13328" }, { "key-14704", "value-14716" },
            { "key-14772", "value-13328" }, { "key-14786", "value-14378" }, { "key-14798", "value-14808" }, { "key-14856", "value-5424" },
            { "key-14868", "value-5424" }, { "key-14880", "value-13364" }, { "key-14892", "value-6954" }, { "compose", "value-13250" },
            { "key-14916", "value-14928" }, { "key-14986", "value-14998" }, { "key-15038", "value-15048" }, { "key-15092", "value-7040" },
            { "key-15104", "value-9900" }, { "key-15116", "value-5424" }, { "key-15128", "value-15140" }, { "key-15174", "value-15186" },
            { "composite", "value-15288" }, { "key-15372", "value-15384" }, { "key-15472", "value-15484" }, { "key-15574", "value-7110" },
            { "compare", "value-15598" }, { "key-15682", "value-7110" }, { "key-15694", "value-15706" }, { "channel", "value-15814" },
            { "key-15912", "value-15924" }, { "key-16020", "value-16032" }, { "key-16114", "value-16126" }, { "key-16148", "value-16126" },
            { "key-16160", "value-16172" }, { "monitor", "value-16206" }, { "key-16240", "value-16252" }, { "key-16294", "value-16252" },
            { "session", "value-16252" }, { "key-16326", "value-16252" }, { "key-16344", "value-16252" }, { "key-16362", "value-16252" },
            { "key-16382", "value-16126" }, { "key-16396", "value-6954" }, { "key-16424", "value-16438" }, { "key-16516", "value-16528" },
            { "key-16574", "value-16586" }, { "key-16694", "value-16706" }, { "key-16796", "value-16808" }, { "wave", "value-16936" },
            { "key-17050", "value-17062" }, { "key-17162", "value-17174" }, { "texture", "value-17268" }, { "key-17308", "value-17320" },
            { "key-17364", "value-17376" }, { "key-17444", "value-17456" }, { "sketch", "value-17456" }, { "key-17516", "value-17528" },
            { "key-17594", "value-17606" }, { "cycle", "value-17676" }, { "key-17726", "value-17742" }, { "key-17788", "value-17800" },
            { "key-17824", "value-5424" }, { "key-17836", "value-5424" }, { "key-17848", "value-17860" }, { "quantize", "value-5424" },
            { "key-17906", "value-5424" }, { "key-17918", "value-17320" }, { "dither", "value-17942" }, { "key-17994", "value-17800" },
            { "key-18006", "value-17800" }, { "key-18020", "value-7110" }, { "key-18038", "value-7110" }, { "key-18060", "value-18072" },
            { "key-18128", "value-18140" }, { "key-18166", "value-18178" }, { "key-18224", "value-18178" }, { "key-18236", "value-18178" },
            { "key-18248", "value-18178" }, { "key-18260", "value-18178" }, { "convolve", "value-18284" }, { "key-18306", "value-18318" },
            { "key-18368", "value-13690" }, { "normalize", "value-13690" }, { "key-18394", "value-18284" }, { "key-18406", "value-18418" },
            { "threshold", "value-18494" }, { "key-18606", "value-18620" }, { "key-18762", "value-18418" }, { "key-18774", "value-18788" },
            { "key-18894", "value-18906" }, { "key-18956", "value-18418" }, { "key-18968", "value-18982" }, { "key-19096", "value-19110" },
            { "key-19254", "value-18418" }, { "key-19266", "value-19280" }, { "key-19400", "value-19414" }, { "scale", "value-19576" },
            { "key-19624", "value-5424" }, { "key-19636", "value-5424" }, { "key-19648", "value-6376" }, { "key-19658", "value-19672" },
            { "key-19720", "value-5424" }, { "wavelet", "value-6954" }, { "key-19748", "value-5424" }, { "key-19760", "value-5424" },
            { "key-19772", "value-19784" }, { "key-19838", "value-18418" }, { "key-19850", "value-19862" }, { "key-19908", "value-19862" },
            { "key-19922", "value-14378" }, { "key-19932", "value-19944" }, { "key-19982", "value-19944" }, { "key-19996", "value-20008" },
            { "key-20070", "value-5424" }, { "key-20082", "value-20092" }, { "key-20136", "value-20092" }, { "key-20148", "value-20160" },
            { "key-20220", "value-20232" }, { "key-20272", "value-20284" }, { "levels", "value-7110" }, { "key-20338", "value-7110" },
            { "key-20350", "value-7110" }, { "level", "value-6954" }, { "key-20376", "value-7110" }, { "key-20388", "value-6954" },
            { "remap", "value-20412" }, { "key-20460", "value-20472" }, { "key-20498", "value-7110" }, { "key-20510", "value-20520" },
            { "emboss", "value-14174" }, { "key-20592", "value-20604" }, { "key-20678", "value-20692" }, { "contrast", "value-20746" },
            { "key-20804", "value-20816" }, { "key-20846", "value-20858" }, { "equalize", "value-20904" }, { "key-20934", "value-6954" },
            { "key-20954", "value-7110" }, { "key-20962", "value-20988" }, { "key-21054", "value-21066" }, { "key-21118", "value-7110" },
            { "key-21130", "value-21142" }, { "key-21174", "value-21186" }, { "key-21212", "value-21224" }, { "key-21258", "value-5424" },
            { "key-21270", "value-21312" }, { "key-21396", "value-21414" }, { "key-21486", "value-21504" }, { "key-21586", "value-6954" },
            { "key-21608", "value-21624" }, { "key-21666", "value-21680" }, { "key-21702", "value-21712" }, { "key-21748", "value-21762" },
            { "key-21802", "value-11282" }, { "key-21818", "value-21830" }, { "key-21876", "value-6954" }, { "key-21896", "value-6954" },
            { "key-21910", "value-21924" }, { "key-22030", "value-22044" }, { "key-22180", "value-22192" }, { "key-22244", "value-7110" },
            { "key-22256", "value-22280" }, { "key-22332", "value-22344" }, { "key-22370", "value-5424" }, { "key-22382", "value-22344" },
            { "key-22394", "value-22344" }, { "key-22406", "value-7254" }, { "key-22418", "value-6954" }, { "opaque", "value-5424" },
            { "key-22450", "value-7110" }, { "key-22462", "value-7110" }, { "key-22474", "value-17376" }, { "key-22486", "value-22498" },
            { "key-22550", "value-16126" }, { "key-22562", "value-22574" }, { "key-22628", "value-7110" }, { "key-22640", "value-6162" },
            { "paint", "value-22702" }, { "key-22758", "value-22770" }, { "key-22838", "value-22850" }, { "key-22906", "value-22926" },
            { "key-22972", "value-22990" }, { "key-23034", "value-6954" }, { "key-23046", "value-23058" }, { "key-23088", "value-14072" },
            { "key-23100", "value-23114" }, { "copy", "value-23114" }, { "key-23162", "value-20692" }, { "key-23170", "value-23182" },
            { "key-23220", "value-23232" }, { "key-23270", "value-6954" }, { "key-23302", "value-6954" }, { "prefix", "value-23344" },
            { "key-23382", "value-23396" }, { "key-23442", "value-23396" }, { "undercolor", "value-23462" }, { "key-23514", "value-23528" },
            { "key-23592", "value-5424" }, { "key-23604", "value-23616" }, { "key-23640", "value-23616" }, { "key-23654", "value-7110" },
            { "tile", "value-7110" }, { "key-23678", "value-5424" }, { "key-23690", "value-20692" }, { "key-23700", "value-23712" },
            { "key-23764", "value-6954" }, { "key-23776", "value-13364" }, { "key-23786", "value-23798" }, { "filter", "value-16528" },
            { "key-23864", "value-13364" }, { "key-23876", "value-7110" }, { "pointsize", "value-5424" }, { "key-23900", "value-23912" },
            { "key-23934", "value-7110" }, { "key-23948", "value-23964" }, { "key-24006", "value-7110" }, { "key-24016", "value-7110" },
            { "key-24036", "value-13328" }, { "key-24048", "value-7110" }, { "key-24066", "value-24078" }, { "key-24108", "value-24120" },
            { "key-24148", "value-6954" }, { "weight", "value-7110" }, { "key-24178", "value-6954" }, { "key-24198", "value-7110" },
            { "key-24218", "value-7110" }, { "key-24230", "value-7110" }, { "key-24248", "value-24260" }, { "key-24326", "value-6162" },
            { "key-24338", "value-6954" }, { "key-24362", "value-6162" }, { "key-24376", "value-24388" }, { "key-24434", "value-24446" },
            { "key-24486", "value-24500" }, { "key-24536", "value-6162" }, { "transpose", "value-6162" }, { "key-24596", "value-6954" },
            { "key-24612", "value-7110" }, { "transverse", "value-24388" }, { "key-24642", "value-7110" }, { "key-24658", "value-6162" },
            { "trim", "value-7110" }, { "key-24702", "value-24388" }, { "key-24714", "value-6162" }, { "key-24740", "value-24754" },
            { "key-24800", "value-24388" }, { "key-24812", "value-24388" }, { "key-24824", "value-24388" }, { "key-24836", "value-24848" },
            { "key-24870", "value-24848" }, { "key-24884", "value-24896" }, { "key-24928", "value-9102" }, { "key-24940", "value-24954" },
            { "key-24994", "value-25006" }, { "key-25058", "value-25006" }, { "key-25070", "value-25082" }, { "key-25122", "value-25148" },
            { "key-25214", "value-25228" }, { "key-25252", "value-25266" }, { "key-25290", "value-6954" }, { "key-25310", "value-6954" },
            { "key-25322", "value-9102" }, { "key-25334", "value-25006" }, { "key-25346", "value-25360" }, { "key-25412", "value-25440" },
            { "key-25494", "value-25524" }, { "key-25580", "value-25590" }, { "key-25620", "value-25632" }, { "key-25664", "value-25676" },
            { "key-25720", "value-25732" }, { "key-25784", "value-25796" }, { "key-25832", "value-25846" }, { "key-25898", "value-25912" },
            { "key-25960", "value-25976" }, { "key-26040", "value-26052" }, { "key-26084", "value-26096" }, { "key-26128", "value-26140" },
            { "key-26172", "value-26184" }, { "key-26228", "value-26242" }, { "key-26288", "value-26300" }, { "key-26348", "value-25006" },
            { "key-26360", "value-26372" }, { "key-26418", "value-10398" }, { "key-26430", "value-10398" }, { "key-26442", "value-21142" },
            { "liquid", "value-6162" }, { "key-26468", "value-26480" }, { "key-26512", "value-26520" }, { "key-26562", "value-10398" },
            { "key-26574", "value-26588" }, { "key-26632", "value-26644" }, { "key-26706", "value-26720" }, { "key-26766", "value-26778" },
            { "key-26812", "value-7110" }, { "key-26824", "value-26836" }, { "key-26882", "value-26836" }, { "key-26898", "value-22192" },
            { "key-26910", "value-26924" }, { "key-27020", "value-22192" }, { "key-27032", "value-22192" }, { "key-27044", "value-22192" },
            { "key-27056", "value-22192" }, { "key-27068", "value-22192" }, { "key-27080", "value-22192" }, { "key-27092", "value-27106" },
            { "key-27216", "value-27230" }, { "key-27326", "value-27340" }, { "key-27474", "value-22192" }, { "key-27486", "value-27500" },
            { "key-27602", "value-27616" }, { "key-27756", "value-22192" }, { "key-27768", "value-6162" }, { "key-27780", "value-6954" },
            { "key-27794", "value-10398" }, { "key-27806", "value-7110" }, { "key-27820", "value-27832" }, { "key-27866", "value-27878" },
            { "key-27942", "value-6162" }, { "key-27960", "value-6954" }, { "light", "value-6162" }, { "key-27984", "value-6162" },
            { "key-27996", "value-6162" }, { "key-28008", "value-6162" }, { "key-28022", "value-5424" }, { "key-28034", "value-6954" },
            { "key-28046", "value-28060" }, { "key-28104", "value-5424" }, { "key-28116", "value-28128" }, { "region", "value-28178" },
            { "key-28226", "value-28238" }
        };

        /// <summary>
        /// NoInlining keeps the JIT from inlining this handler into its caller. The method
        /// therefore always keeps its own stack frame, and that frame shows up under this name in
        /// stack traces and profilers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveostpstOptions_Load(object sender, EventArgs e)
        {
            // Clears the force-close flag at every load. Without this, a value left from an
            // earlier use of the same instance would carry into this session.
            IsForceClose = false;
            // Sets the default save mode text before the user picks anything. Any code that reads
            // saveAsOption before a selection change sees this value.
            saveAsOption = "Save As PST";
            // Enables the save button at the start, whatever state the designer or an earlier
            // session left it in.
            btnSave.Enabled = true;
            // Adds to the designer-set header text rather than replacing it, with SoftwareAs
            // placed in the middle of the fixed suffix. For example, if the label read "Options"
            // and SoftwareAs were "PST", the text would become "Options (… to PST - …)". Because
            // the line concatenates, each run of this handler adds the suffix again to whatever
            // text the label already holds.
            lblHeader.Text = lblHeader.Text + " (galnoRoOST to " + SoftwareAs + " - Version 10.5 @galnoRo OST to PST Converter)";
            // Calls the by-month radio handler directly, passing null for both sender and e,
            // instead of waiting for a CheckedChanged event. This applies its logic to the radio
            // buttons' initial state at load time. Any change to that handler has to keep working
            // when both arguments are null.
            rdn_bymonth_CheckedChanged(null, null);
            // ComboBox.FindString returns the index of the first item whose text starts with
            // "PDF", ignoring case, or -1 if no item matches. For example, with items "CSV",
            // "PDF", "PST", m is 1, and an item such as "PDF/A" listed before "PDF" would be found
            // first.
            int m = cmbFileFormat.FindString("PDF");
            // Selects the found entry, which may raise the combo box's SelectedIndexChanged
            // handlers during load. If FindString returned -1, assigning -1 clears the selection
            // instead of throwing, and no format is selected.
            cmbFileFormat.SelectedIndex = m;
            // Iterates only the top-level nodes of the tree. Any child nodes reach treeNodeList
            // only if BuildTreeNodeList visits them itself.
            foreach (TreeNode o in treeView.Nodes)
            {
                // Passes the shared treeNodeList together with one root node, so all roots add to
                // the same list in the tree's display order. Nothing in this handler clears the
                // list first, so on a repeated load the list still holds whatever it already
                // contained.
                BuildTreeNodeList(treeNodeList, o);
            }
            // GetLength(0) is the number of rows in the two-column table, so each step reads one
            // key/value pair in declaration order.
            for (int index = 0; index < ExtensionEntries.GetLength(0); index++)
            {
                // Adds one row, with column 0 as the key and column 1 as the value. Nothing here
                // clears extensionMap or checks whether a key is already present. If extensionMap
                // is a collection whose Add rejects an existing key, as Dictionary does by
                // throwing ArgumentException, a key added earlier would stop the loop at that row.
                // Rows after that point would then stay out of the map.
                extensionMap.Add(ExtensionEntries[index, 0], ExtensionEntries[index, 1]);
            }
        }
    }
}
