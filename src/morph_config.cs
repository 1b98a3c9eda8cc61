using System;
using System.Xml.Serialization;

namespace DA_CharGenMorphCompiler
{
    // The XML model of chargenmorphcfg.xml for XmlSerializer. Element names are the member
    // names, each list is a run of <resource name="..."/> elements, and a null array is left
    // out of the output.
    public class morph_config
    {
        /// <summary>
        /// XmlSerializer writes these fields in declaration order, so moving a field moves its
        /// element in the output. Renaming a field renames its element, and files using the old
        /// name no longer load into it. A missing element leaves its field null.
        /// </summary>
        public morph_configHeads heads;

        public morph_configHairs hairs;

        public morph_configBeards beards;

        /// <summary>
        /// An empty array is still written, as an empty element. Only a null one is left out.
        /// </summary>
        [XmlArrayItem("resource")]
        public morph_configResource[] hair_colors;

        [XmlArrayItem("resource")]
        public morph_configResource1[] skin_colors;

        [XmlArrayItem("resource")]
        public morph_configResource2[] eyes_colors;

        [XmlArrayItem("resource")]
        public morph_configResource3[] eyes_makeup_colors;

        [XmlArrayItem("resource")]
        public morph_configResource4[] blush_makeup_colors;

        [XmlArrayItem("resource")]
        public morph_configResource5[] lip_makeup_colors;

        [XmlArrayItem("resource")]
        public morph_configResource6[] brow_stubble_colors;

        [XmlArrayItem("resource")]
        public morph_configResource7[] crew_cut_colors;

        [XmlArrayItem("resource")]
        public morph_configResource8[] tattoo_colors;

        [XmlArrayItem("resource")]
        public morph_configResource9[] tattoos;

        [XmlArrayItem("resource")]
        public morph_configResource10[] skins;
    }

    /// <summary>
    /// One list for each race and sex. On load, an element under &lt;heads&gt; with no matching
    /// field here is ignored.
    /// </summary>
    public class morph_configHeads
    {
        [XmlArrayItem("resource")]
        public morph_configHeadsResource[] human_male;

        [XmlArrayItem("resource")]
        public morph_configHeadsResource1[] human_female;

        [XmlArrayItem("resource")]
        public morph_configHeadsResource2[] dwarf_male;

        [XmlArrayItem("resource")]
        public morph_configHeadsResource3[] dwarf_female;

        [XmlArrayItem("resource")]
        public morph_configHeadsResource4[] elf_male;

        [XmlArrayItem("resource")]
        public morph_configHeadsResource5[] elf_female;
    }

    public class morph_configHairs
    {
        [XmlArrayItem("resource")]
        public morph_configHairsResource[] human_male;

        [XmlArrayItem("resource")]
        public morph_configHairsResource1[] human_female;

        [XmlArrayItem("resource")]
        public morph_configHairsResource2[] dwarf_male;

        [XmlArrayItem("resource")]
        public morph_configHairsResource3[] dwarf_female;

        [XmlArrayItem("resource")]
        public morph_configHairsResource4[] elf_male;

        [XmlArrayItem("resource")]
        public morph_configHairsResource5[] elf_female;
    }

    /// <summary>
    /// Only these two lists exist for beards. Any other list under &lt;beards&gt; is ignored on
    /// load and lost when the file is written again.
    /// </summary>
    public class morph_configBeards
    {
        [XmlArrayItem("resource")]
        public morph_configBeardsResource[] human_male;

        [XmlArrayItem("resource")]
        public morph_configBeardsResource1[] dwarf_male;
    }

    /// <summary>
    ///     One resource entry; every list's own resource class derives from it.
    /// </summary>
    public class morph_resource
    {
        /// <summary>
        /// Read and written as the name attribute. An entry without the attribute loads with name
        /// null, and a null name is written with no attribute.
        /// </summary>
        [XmlAttribute]
        public String name;
    }

    /// <summary>
    /// Every list's item type adds nothing to morph_resource, so any entry can be handled as a
    /// morph_resource through its name alone.
    /// </summary>
    public class morph_configResource : morph_resource
    {
    }

    public class morph_configResource1 : morph_resource
    {
    }

    public class morph_configResource2 : morph_resource
    {
    }

    public class morph_configResource3 : morph_resource
    {
    }

    public class morph_configResource4 : morph_resource
    {
    }

    public class morph_configResource5 : morph_resource
    {
    }

    public class morph_configResource6 : morph_resource
    {
    }

    public class morph_configResource7 : morph_resource
    {
    }

    public class morph_configResource8 : morph_resource
    {
    }

    public class morph_configResource9 : morph_resource
    {
    }

    public class morph_configResource10 : morph_resource
    {
    }

    public class morph_configHeadsResource : morph_resource
    {
    }

    public class morph_configHeadsResource1 : morph_resource
    {
    }

    public class morph_configHeadsResource2 : morph_resource
    {
    }

    public class morph_configHeadsResource3 : morph_resource
    {
    }

    public class morph_configHeadsResource4 : morph_resource
    {
    }

    public class morph_configHeadsResource5 : morph_resource
    {
    }

    public class morph_configHairsResource : morph_resource
    {
    }

    public class morph_configHairsResource1 : morph_resource
    {
    }

    public class morph_configHairsResource2 : morph_resource
    {
    }

    public class morph_configHairsResource3 : morph_resource
    {
    }

    public class morph_configHairsResource4 : morph_resource
    {
    }

    public class morph_configHairsResource5 : morph_resource
    {
    }

    public class morph_configBeardsResource : morph_resource
    {
    }

    public class morph_configBeardsResource1 : morph_resource
    {
    }
}
