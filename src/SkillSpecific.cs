/*
 * Holds tuning values for numbered skills: attack multipliers, effect durations, rates, ranges,
 * and particle and sound names. They are public fields that XmlSerializer reads from and writes to
 * an XML document rooted at SSC. Each per-skill numeric table is a seven-slot array written as a
 * list of child items, while names and the two ranges are single child elements. On read,
 * XmlSerializer runs the field initializers through the parameterless constructor and then
 * overwrites only the fields whose elements appear, so every initializer here is the value a file
 * gets when it leaves that element out. Field and element names share each skill's number, but the
 * element drops the "009" after the leading s: field s00900101_atkMultiply maps to element
 * s00101_am, and s00950101 maps to s50101.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

/// <summary>
/// The document's root element must be named SSC; XmlSerializer refuses to deserialize a root with
/// any other name into this type, so keep this attribute in step with the data files.
/// </summary>
[XmlRoot("SSC")]
public class SkillSpecific
{
	/// <summary>
	/// Each slot is a &lt;v&gt; child inside &lt;s00101_am&gt;. When the element is present, the
	/// serializer builds a new array from the &lt;v&gt; items it finds instead of filling the
	/// seven-slot default, so a file listing three values produces an array of length three. Code
	/// that indexes these arrays must not assume seven entries once a file supplies the list.
	/// </summary>
	[XmlArray("s00101_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900101_atkMultiply = new float[7]{1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,};
	/// <summary>
	/// A string field maps to one child element whose text becomes the value; if the element is
	/// absent, the empty initial string stays in place.
	/// </summary>
	[XmlElement("s00101_hp")]
	public String s00900101_hitParticle = String.Empty;
	[XmlElement("s00101_hs")]
	public String s00900101_hitSound = String.Empty;
	/// <summary>
	/// This second group of the same skill family uses the same am suffix under a different number.
	/// Element names must stay unique across the whole class, or building the serializer for this
	/// type throws.
	/// </summary>
	[XmlArray("s00102_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900102_atkMultiply = new float[7]{1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,};
	/// <summary>
	/// The XML name comes from the attribute, not the field. Renaming the field leaves existing
	/// files readable, while changing the attribute string orphans any values stored under the old
	/// name.
	/// </summary>
	[XmlElement("s00102_sp")]
	public String s00900102_startParticle = String.Empty;
	[XmlElement("s00102_hp")]
	public String s00900102_hitParticle = String.Empty;
	[XmlElement("s00102_hs")]
	public String s00900102_hitSound = String.Empty;
	/// <summary>
	/// This group pairs an attack table with the hit particle and sound names, plus a separate
	/// duration table below that starts at 5 in every slot.
	/// </summary>
	[XmlArray("s00201_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900201_atkMultiply = new float[7]{1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,};
	[XmlElement("s00201_hp")]
	public String s00900201_hitParticle = String.Empty;
	[XmlElement("s00201_hs")]
	public String s00900201_hitSound = String.Empty;
	/// <summary>
	/// Two arrays of one skill share the group prefix and differ only by suffix (am, et). The
	/// suffix is the only thing that tells them apart in the file.
	/// </summary>
	[XmlArray("s00201_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900201_effectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	/// <summary>
	/// Group s00202 carries only a duration table, defaulting to 6 in every slot.
	/// </summary>
	[XmlArray("s00202_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900202_effectTime = new float[7]{6f,6f,6f,6f,6f,6f,6f,};
	[XmlElement("s00301_ap")]
	public String s00900301_activeParticle = String.Empty;
	[XmlElement("s00301_hp")]
	public String s00900301_hitParticle = String.Empty;
	[XmlElement("s00301_hs")]
	public String s00900301_hitSound = String.Empty;
	/// <summary>
	/// Unlike most tables here, the default is not flat: slot 0 is 3, slot 1 is 4, and slots 2
	/// through 6 are all 5.
	/// </summary>
	[XmlArray("s00301_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900301_atkMultiply = new float[7]{3f,4f,5f,5f,5f,5f,5f,};
	[XmlElement("s00302_pn")]
	public String s00900302_projectileName = String.Empty;
	[XmlElement("s00302_hs")]
	public String s00900302_hitSound = String.Empty;
	/// <summary>
	/// Default 0.5 in every slot. The file may raise or lower each slot independently, and any slot
	/// left out of a supplied list shortens the array.
	/// </summary>
	[XmlArray("s00302_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900302_atkMultiply = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	[XmlArray("s00302_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900302_effectTime = new float[7]{9f,9f,9f,9f,9f,9f,9f,};
	/// <summary>
	/// The item type is int, so each &lt;v&gt; must hold a whole number; text such as 20.5 fails to
	/// parse and makes deserialization throw rather than rounding.
	/// </summary>
	[XmlArray("s00401_ra"),XmlArrayItem("v", typeof(int))]
	public int[] s00900401_restoreAmount = new int[7]{20,20,20,20,20,20,20,};
	[XmlElement("s00401_hp")]
	public String s00900401_hitParticle = String.Empty;
	[XmlElement("s00401_hs")]
	public String s00900401_hitSound = String.Empty;
	/// <summary>
	/// XmlSerializer parses float items culture-invariantly, so files must use a dot as the decimal
	/// separator whatever the machine's locale is; "3,5" does not read as 3.5.
	/// </summary>
	[XmlArray("s00402_hr"),XmlArrayItem("v", typeof(float))]
	public float[] s00900402_healRate = new float[7]{3f,3f,3f,3f,3f,3f,3f,};
	[XmlElement("s00402_hp")]
	public String s00900402_hitParticle = String.Empty;
	[XmlElement("s00402_hs")]
	public String s00900402_hitSound = String.Empty;
	/// <summary>
	/// This group has a hit particle and two active particles, stored under the aer and ael
	/// suffixes for the R and L fields.
	/// </summary>
	[XmlElement("s00501_hp")]
	public String s00900501_hitParticle = String.Empty;
	[XmlElement("s00501_aer")]
	public String s00900501_activeParticleR = String.Empty;
	[XmlElement("s00501_ael")]
	public String s00900501_activeParticleL = String.Empty;
	[XmlElement("s00501_hs")]
	public String s00900501_hitSound = String.Empty;
	/// <summary>
	/// A plain float element rather than an array: one value with no per-slot table, defaulting to
	/// 120 when &lt;s00501_rng&gt; is absent.
	/// </summary>
	[XmlElement("s00501_rng")]
	public float s00900501_range = 120f;
	[XmlArray("s00501_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900501_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	/// <summary>
	/// Group s00502 has the most entries in this part of the class: a duration table, an attack
	/// table and four names, including the separate slash sound under suffix ss.
	/// </summary>
	[XmlArray("s00502_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900502_effectTime = new float[7]{3f,3f,3f,3f,3f,3f,3f,};
	[XmlElement("s00502_ap")]
	public String s00900502_activeParticle = String.Empty;
	[XmlElement("s00502_hp")]
	public String s00900502_hitParticle = String.Empty;
	[XmlElement("s00502_hs")]
	public String s00900502_hitSound = String.Empty;
	[XmlElement("s00502_ss")]
	public String s00900502_slashSound = String.Empty;
	[XmlArray("s00502_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900502_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	[XmlElement("s00601_ap")]
	public String s00900601_activeParticle = String.Empty;
	[XmlElement("s00601_hp")]
	public String s00900601_hitParticle = String.Empty;
	/// <summary>
	/// Group s00601 has three parallel tables and no attack multiplier: two durations (tet, det)
	/// defaulting to 5, and a rate (dr) defaulting to 0.2.
	/// </summary>
	[XmlArray("s00601_tet"),XmlArrayItem("v", typeof(float))]
	public float[] s00900601_tauntEffectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	[XmlArray("s00601_det"),XmlArrayItem("v", typeof(float))]
	public float[] s00900601_defenceEffectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	[XmlArray("s00601_dr"),XmlArrayItem("v", typeof(float))]
	public float[] s00900601_defenceRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	/// <summary>
	/// The field name says active sound, but it is stored under the hs suffix. Files must use
	/// s00601_hs to set it.
	/// </summary>
	[XmlElement("s00601_hs")]
	public String s00900601_activeSound = String.Empty;
	[XmlArray("s00602_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900602_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	/// <summary>
	/// The rate defaults to 0.2 in every slot. It sits beside this group's attack table and
	/// duration table, each read separately.
	/// </summary>
	[XmlArray("s00602_alr"),XmlArrayItem("v", typeof(float))]
	public float[] s00900602_atkLowerRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	[XmlArray("s00602_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900602_effectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	/// <summary>
	/// A single float with no per-slot table, defaulting to 160, like the s00501 range above.
	/// </summary>
	[XmlElement("s00602_rng")]
	public float s00900602_range = 160f;
	[XmlElement("s00602_as")]
	public String s00900602_activeSound = String.Empty;
	[XmlElement("s00602_hs")]
	public String s00900602_hitSound = String.Empty;
	[XmlElement("s00602_ap")]
	public String s00900602_activeParticle = String.Empty;
	/// <summary>
	/// Group s00701 holds an attack table and two duration tables under the et and tet suffixes.
	/// The et suffix feeds the web field, not a field named effectTime.
	/// </summary>
	[XmlArray("s00701_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900701_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	[XmlArray("s00701_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900701_webEffectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	/// <summary>
	/// Rises by one per slot until it flattens: slot 0 is 4, slot 1 is 5, and slots 2 through 6 are
	/// 6.
	/// </summary>
	[XmlArray("s00701_tet"),XmlArrayItem("v", typeof(float))]
	public float[] s00900701_tauntEffectTime = new float[7]{4f,5f,6f,6f,6f,6f,6f,};
	[XmlElement("s00701_hs")]
	public String s00900701_hitSound = String.Empty;
	[XmlArray("s00702_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900702_effectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	/// <summary>
	/// Group s00801 has one particle name and two tables: a duration at 5 and a restore rate at
	/// 1.5.
	/// </summary>
	[XmlElement("s00801_ap")]
	public String s00900801_activeParticle = String.Empty;
	[XmlArray("s00801_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900801_effectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	[XmlArray("s00801_rr"),XmlArrayItem("v", typeof(float))]
	public float[] s00900801_restoreRate = new float[7]{1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,};
	[XmlElement("s00802_hp")]
	public String s00900802_hitParticle = String.Empty;
	[XmlElement("s00802_ap")]
	public String s00900802_activeParticle = String.Empty;
	[XmlElement("s00802_hs")]
	public String s00900802_hitSound = String.Empty;
	[XmlArray("s00802_hr"),XmlArrayItem("v", typeof(float))]
	public float[] s00900802_healRate = new float[7]{1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,};
	/// <summary>
	/// Group s00901 keeps two attack tables side by side, am and ami. Each has its own hit particle
	/// (hp, hpi) and hit sound (hs, hsi), so the four names must be set as pairs.
	/// </summary>
	[XmlArray("s00901_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900901_atkMultiply = new float[7]{1.6f,1.6f,1.6f,1.6f,1.6f,1.6f,1.6f,};
	[XmlArray("s00901_ami"),XmlArrayItem("v", typeof(float))]
	public float[] s00900901_atkMultiplyInterrupt = new float[7]{2.1f,2.1f,2.1f,2.1f,2.1f,2.1f,2.1f,};
	[XmlElement("s00901_hp")]
	public String s00900901_hitParticle = String.Empty;
	[XmlElement("s00901_hpi")]
	public String s00900901_hitParticleInterrupt = String.Empty;
	[XmlElement("s00901_hs")]
	public String s00900901_hitSound = String.Empty;
	[XmlElement("s00901_hsi")]
	public String s00900901_hitSoundInterrupt = String.Empty;
	/// <summary>
	/// The start and end particles (sp, ep) complete the s00901 group's six names.
	/// </summary>
	[XmlElement("s00901_sp")]
	public String s00900901_startParticle = String.Empty;
	[XmlElement("s00901_ep")]
	public String s00900901_endParticle = String.Empty;
	[XmlArray("s00902_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00900902_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	/// <summary>
	/// The field is an active particle but reads the hp element, so data for it goes under
	/// s00902_hp.
	/// </summary>
	[XmlElement("s00902_hp")]
	public String s00900902_activeParticle = String.Empty;
	[XmlElement("s00902_as")]
	public String s00900902_activeSound = String.Empty;
	[XmlElement("s00902_hs")]
	public String s00900902_hitSound = String.Empty;
	[XmlArray("s00902_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00900902_effectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	/// <summary>
	/// The default climbs by 0.03 per slot: slot 0 is 0.12, slot 3 is 0.21, slot 6 is 0.3. As float
	/// literals these are near, not exact, decimal values.
	/// </summary>
	[XmlArray("s00902_er"),XmlArrayItem("v", typeof(float))]
	public float[] s00900902_effectRate = new float[7]{0.12f,0.15f,0.18f,0.21f,0.24f,0.27f,0.3f,};
	/// <summary>
	/// Field s00901001 maps to element s01001: removing "009" leaves a four-digit skill number
	/// followed by the group digit.
	/// </summary>
	[XmlElement("s01001_sp")]
	public String s00901001_startParticle = String.Empty;
	[XmlElement("s01001_hs")]
	public String s00901001_hitSound = String.Empty;
	[XmlElement("s01001_hp")]
	public String s00901001_hitParticle = String.Empty;
	[XmlArray("s01001_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00901001_atkMultiply = new float[7]{1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,};
	[XmlElement("s01002_hs")]
	public String s00901002_hitSound = String.Empty;
	[XmlArray("s01002_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00901002_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	/// <summary>
	/// Two rates of group s01002 use the suffixes msur and asrr. The second feeds the aSpdUpRate
	/// field despite its differing letters.
	/// </summary>
	[XmlArray("s01002_msur"),XmlArrayItem("v", typeof(float))]
	public float[] s00901002_movSpdUpRate = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	[XmlArray("s01002_asrr"),XmlArrayItem("v", typeof(float))]
	public float[] s00901002_aSpdUpRate = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	/// <summary>
	/// Group s01101 has a single duration table defaulting to 10.
	/// </summary>
	[XmlArray("s01101_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00901101_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s01102_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00901102_effectTime = new float[7]{6f,6f,6f,6f,6f,6f,6f,};
	/// <summary>
	/// The field is a heal rate but is stored under the am suffix, so files set it through
	/// s01102_am.
	/// </summary>
	[XmlArray("s01102_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00901102_healRate = new float[7]{0.8f,0.8f,0.8f,0.8f,0.8f,0.8f,0.8f,};
	/// <summary>
	/// Group s01201 has three particle names (sp, hp, fp) and two sounds (hs, fs) around a 0.5
	/// attack table.
	/// </summary>
	[XmlElement("s01201_sp")]
	public String s00901201_startParticle = String.Empty;
	[XmlElement("s01201_hp")]
	public String s00901201_hitParticle = String.Empty;
	[XmlElement("s01201_fp")]
	public String s00901201_finishParticle = String.Empty;
	[XmlArray("s01201_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00901201_atkMultiply = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	[XmlElement("s01201_hs")]
	public String s00901201_hitSound = String.Empty;
	[XmlElement("s01201_fs")]
	public String s00901201_finishSound = String.Empty;
	/// <summary>
	/// Group s01202 uses the sp and ap particles with a 1.5 attack table and one hit sound.
	/// </summary>
	[XmlElement("s01202_sp")]
	public String s00901202_startParticle = String.Empty;
	[XmlElement("s01202_ap")]
	public String s00901202_activeParticle = String.Empty;
	[XmlArray("s01202_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00901202_atkMultiply = new float[7]{1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,};
	[XmlElement("s01202_hs")]
	public String s00901202_hitSound = String.Empty;
	/// <summary>
	/// From here the field numbers start 0095, so the elements start s5. Group s50101 repeats the
	/// attack, hit particle and hit sound pattern at 1.1.
	/// </summary>
	[XmlArray("s50101_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00950101_atkMultiply = new float[7]{1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,};
	[XmlElement("s50101_hp")]
	public String s00950101_hitParticle = String.Empty;
	[XmlElement("s50101_hs")]
	public String s00950101_hitSound = String.Empty;
	[XmlArray("s50201_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00950201_atkMultiply = new float[7]{1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,};
	[XmlElement("s50201_hp")]
	public String s00950201_hitParticle = String.Empty;
	[XmlElement("s50201_hs")]
	public String s00950201_hitSound = String.Empty;
	[XmlArray("s50301_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00950301_atkMultiply = new float[7]{1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,};
	/// <summary>
	/// This duration table defaults to 2, shorter than the 10-slot defaults of later groups in this
	/// family.
	/// </summary>
	[XmlArray("s50301_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00950301_effectTime = new float[7]{2f,2f,2f,2f,2f,2f,2f,};
	[XmlElement("s50301_hp")]
	public String s00950301_hitParticle = String.Empty;
	[XmlElement("s50301_hs")]
	public String s00950301_hitSound = String.Empty;
	[XmlArray("s50401_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00950401_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	/// <summary>
	/// Read from the rr suffix into the upRate field; both tables of s50401 default flat, at 10 and
	/// 0.2.
	/// </summary>
	[XmlArray("s50401_rr"),XmlArrayItem("v", typeof(float))]
	public float[] s00950401_upRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	[XmlArray("s50601_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00950601_atkMultiply = new float[7]{1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,};
	[XmlElement("s50601_hp")]
	public String s00950601_hitParticle = String.Empty;
	[XmlElement("s50601_hs")]
	public String s00950601_hitSound = String.Empty;
	/// <summary>
	/// Groups s50801 and s50901 have the same shape: a duration at 10 and a reduce rate at 0.2,
	/// each under its own prefix.
	/// </summary>
	[XmlArray("s50801_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00950801_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s50801_rr"),XmlArrayItem("v", typeof(float))]
	public float[] s00950801_reduceRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	[XmlArray("s50901_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00950901_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s50901_rr"),XmlArrayItem("v", typeof(float))]
	public float[] s00950901_reduceRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	/// <summary>
	/// The burn value here is an int table (30 per slot), while s51101 below stores a float burn
	/// rate. Each file value must parse as its own field's type.
	/// </summary>
	[XmlArray("s51001_br"),XmlArrayItem("v", typeof(int))]
	public int[] s00951001_burnAmount = new int[7]{30,30,30,30,30,30,30,};
	[XmlElement("s51001_hp")]
	public String s00951001_hitParticle = String.Empty;
	[XmlElement("s51001_hs")]
	public String s00951001_hitSound = String.Empty;
	[XmlArray("s51101_br"),XmlArrayItem("v", typeof(float))]
	public float[] s00951101_burnRate = new float[7]{3f,3f,3f,3f,3f,3f,3f,};
	[XmlElement("s51101_hp")]
	public String s00951101_hitParticle = String.Empty;
	[XmlElement("s51101_hs")]
	public String s00951101_hitSound = String.Empty;
	/// <summary>
	/// Group s51401 lists its names before its tables. XmlSerializer writes elements in field
	/// declaration order, so this order is the order they appear in a saved file.
	/// </summary>
	[XmlElement("s51401_hp")]
	public String s00951401_hitParticle = String.Empty;
	[XmlElement("s51401_hs")]
	public String s00951401_hitSound = String.Empty;
	[XmlArray("s51401_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00951401_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s51401_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00951401_atkMultiply = new float[7]{1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,};
	/// <summary>
	/// Group s51701 has only a duration table at 5.
	/// </summary>
	[XmlArray("s51701_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00951701_effectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	/// <summary>
	/// The heal rate defaults to 4, with its own hit particle and sound.
	/// </summary>
	[XmlArray("s51801_hr"),XmlArrayItem("v", typeof(float))]
	public float[] s00951801_healRate = new float[7]{4f,4f,4f,4f,4f,4f,4f,};
	[XmlElement("s51801_hp")]
	public String s00951801_hitParticle = String.Empty;
	[XmlElement("s51801_hs")]
	public String s00951801_hitSound = String.Empty;
	[XmlElement("s51901_hp")]
	public String s00951901_hitParticle = String.Empty;
	[XmlElement("s51901_hs")]
	public String s00951901_hitSound = String.Empty;
	/// <summary>
	/// Group s51901 pairs its names with a short duration table of 2.
	/// </summary>
	[XmlArray("s51901_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00951901_effectTime = new float[7]{2f,2f,2f,2f,2f,2f,2f,};
	[XmlArray("s52101_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00952101_effectTime = new float[7]{6f,6f,6f,6f,6f,6f,6f,};
	[XmlArray("s52201_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00952201_effectTime = new float[7]{6f,6f,6f,6f,6f,6f,6f,};
	/// <summary>
	/// A heal table stored under the am suffix, default 0.8, matching the layout of s01102 and
	/// s70402.
	/// </summary>
	[XmlArray("s52201_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00952201_healRate = new float[7]{0.8f,0.8f,0.8f,0.8f,0.8f,0.8f,0.8f,};
	/// <summary>
	/// Group s60101 has three rates (msur, asdr, aur) at 0.5 and no duration table of its own.
	/// </summary>
	[XmlArray("s60101_msur"),XmlArrayItem("v", typeof(float))]
	public float[] s00960101_movSpdUpRate = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	[XmlArray("s60101_asdr"),XmlArrayItem("v", typeof(float))]
	public float[] s00960101_aSpdReduceRate = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	[XmlArray("s60101_aur"),XmlArrayItem("v", typeof(float))]
	public float[] s00960101_atkUpRate = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	/// <summary>
	/// Group s60201 pairs a duration of 10 with a movement rate, read separately from the s60202
	/// heal group below.
	/// </summary>
	[XmlArray("s60201_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00960201_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s60201_msur"),XmlArrayItem("v", typeof(float))]
	public float[] s00960201_movSpdUpRate = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	[XmlElement("s60202_hp")]
	public String s00960202_hitParticle = String.Empty;
	[XmlElement("s60202_hs")]
	public String s00960202_hitSound = String.Empty;
	[XmlArray("s60202_hr"),XmlArrayItem("v", typeof(float))]
	public float[] s00960202_healRate = new float[7]{1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,};
	/// <summary>
	/// Group s60301 has only the two particle names sp and ep, with no numeric table.
	/// </summary>
	[XmlElement("s60301_sp")]
	public String s00960301_startParticle = String.Empty;
	[XmlElement("s60301_ep")]
	public String s00960301_endParticle = String.Empty;
	[XmlArray("s60302_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00960302_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	/// <summary>
	/// The default grows by 0.5 per slot: slot 0 is 0.5, slot 3 is 2, slot 6 is 3.5, so slot i
	/// holds 0.5 × (i + 1).
	/// </summary>
	[XmlArray("s60302_hm"),XmlArrayItem("v", typeof(float))]
	public float[] s00960302_healMultiply = new float[7]{0.5f,1f,1.5f,2f,2.5f,3f,3.5f,};
	[XmlElement("s60302_ap")]
	public String s00960302_activeParticle = String.Empty;
	[XmlElement("s60302_hp")]
	public String s00960302_hitParticle = String.Empty;
	[XmlElement("s60302_hs")]
	public String s00960302_hitSound = String.Empty;
	/// <summary>
	/// Group s60401 mirrors s50401: duration 10 and an up rate under rr at 0.2.
	/// </summary>
	[XmlArray("s60401_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00960401_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s60401_rr"),XmlArrayItem("v", typeof(float))]
	public float[] s00960401_upRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	/// <summary>
	/// Group s70101 holds an attack table, a web duration under et defaulting to 2, and one hit
	/// sound.
	/// </summary>
	[XmlArray("s70101_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00970101_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	[XmlArray("s70101_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00970101_webEffectTime = new float[7]{2f,2f,2f,2f,2f,2f,2f,};
	[XmlElement("s70101_hs")]
	public String s00970101_hitSound = String.Empty;
	[XmlArray("s70102_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00970102_effectTime = new float[7]{5f,5f,5f,5f,5f,5f,5f,};
	[XmlElement("s70102_hs")]
	public String s00970102_hitSound = String.Empty;
	/// <summary>
	/// Group s70201 follows the attack, hit particle and hit sound pattern at 1.1.
	/// </summary>
	[XmlArray("s70201_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00970201_atkMultiply = new float[7]{1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,1.1f,};
	[XmlElement("s70201_hp")]
	public String s00970201_hitParticle = String.Empty;
	[XmlElement("s70201_hs")]
	public String s00970201_hitSound = String.Empty;
	[XmlArray("s70202_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00970202_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	/// <summary>
	/// The active particle is read from the hp element of s70202, beside separate as and hs sound
	/// elements.
	/// </summary>
	[XmlElement("s70202_hp")]
	public String s00970202_activeParticle = String.Empty;
	[XmlElement("s70202_as")]
	public String s00970202_activeSound = String.Empty;
	[XmlElement("s70202_hs")]
	public String s00970202_hitSound = String.Empty;
	/// <summary>
	/// Groups s70301 and s70503 share a shape: a duration of 10 and a reduce rate of 0.2.
	/// </summary>
	[XmlArray("s70301_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00970301_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s70301_rr"),XmlArrayItem("v", typeof(float))]
	public float[] s00970301_reduceRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	[XmlArray("s70401_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00970401_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s70402_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00970402_effectTime = new float[7]{6f,6f,6f,6f,6f,6f,6f,};
	/// <summary>
	/// A heal table under the am suffix, default 0.8.
	/// </summary>
	[XmlArray("s70402_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00970402_healRate = new float[7]{0.8f,0.8f,0.8f,0.8f,0.8f,0.8f,0.8f,};
	/// <summary>
	/// No XmlArrayItem is given, so each slot is written and read as an &lt;int&gt; child, not
	/// &lt;v&gt;. Items under any other name are skipped, leaving a shorter or empty array. The
	/// default rises by 5 per slot: slot i holds 5 × i, from 0 up to 30.
	/// </summary>
	[XmlArray("s70403_lv")]
	public int[] s00970403_unitLevel = new int[7]{0,5,10,15,20,25,30,};
	[XmlArray("s70501_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00970501_atkMultiply = new float[7]{1f,1f,1f,1f,1f,1f,1f,};
	/// <summary>
	/// The active particle of s70501 reads the hp element, while hs and as hold the two sounds.
	/// </summary>
	[XmlElement("s70501_hp")]
	public String s00970501_activeParticle = String.Empty;
	[XmlElement("s70501_hs")]
	public String s00970501_hitSound = String.Empty;
	[XmlElement("s70501_as")]
	public String s00970501_activeSound = String.Empty;
	/// <summary>
	/// A float burn rate at 3, with its own hit particle and sound in group s70502.
	/// </summary>
	[XmlArray("s70502_br"),XmlArrayItem("v", typeof(float))]
	public float[] s00970502_burnRate = new float[7]{3f,3f,3f,3f,3f,3f,3f,};
	[XmlElement("s70502_hp")]
	public String s00970502_hitParticle = String.Empty;
	[XmlElement("s70502_hs")]
	public String s00970502_hitSound = String.Empty;
	[XmlArray("s70503_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00970503_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s70503_rr"),XmlArrayItem("v", typeof(float))]
	public float[] s00970503_reduceRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	/// <summary>
	/// Group s70601 mirrors s01001 field for field, with its own element names under s706.
	/// </summary>
	[XmlElement("s70601_sp")]
	public String s00970601_startParticle = String.Empty;
	[XmlElement("s70601_hs")]
	public String s00970601_hitSound = String.Empty;
	[XmlElement("s70601_hp")]
	public String s00970601_hitParticle = String.Empty;
	[XmlArray("s70601_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00970601_atkMultiply = new float[7]{1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,};
	[XmlElement("s70602_hs")]
	public String s00970602_hitSound = String.Empty;
	/// <summary>
	/// Three tables of s70602 (et, msur, asrr) default to 10, 0.5 and 0.5. The asrr items feed
	/// aSpdUpRate.
	/// </summary>
	[XmlArray("s70602_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00970602_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
	[XmlArray("s70602_msur"),XmlArrayItem("v", typeof(float))]
	public float[] s00970602_movSpdUpRate = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	[XmlArray("s70602_asrr"),XmlArrayItem("v", typeof(float))]
	public float[] s00970602_aSpdUpRate = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	/// <summary>
	/// As with s70403_lv, the items are &lt;int&gt; elements and the default is 0, 5, 10 … 30.
	/// </summary>
	[XmlArray("s70603_lv")]
	public int[] s00970603_unitLevel = new int[7]{0,5,10,15,20,25,30,};
	/// <summary>
	/// Group s70701 mirrors s01201's five names and its 0.5 attack table.
	/// </summary>
	[XmlElement("s70701_sp")]
	public String s00970701_startParticle = String.Empty;
	[XmlElement("s70701_hp")]
	public String s00970701_hitParticle = String.Empty;
	[XmlElement("s70701_fp")]
	public String s00970701_finishParticle = String.Empty;
	[XmlArray("s70701_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00970701_atkMultiply = new float[7]{0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,0.5f,};
	[XmlElement("s70701_hs")]
	public String s00970701_hitSound = String.Empty;
	[XmlElement("s70701_fs")]
	public String s00970701_finishSound = String.Empty;
	/// <summary>
	/// Group s70702 mirrors s01202 at a 1.5 attack multiplier.
	/// </summary>
	[XmlElement("s70702_sp")]
	public String s00970702_startParticle = String.Empty;
	[XmlElement("s70702_ap")]
	public String s00970702_activeParticle = String.Empty;
	[XmlArray("s70702_am"),XmlArrayItem("v", typeof(float))]
	public float[] s00970702_atkMultiply = new float[7]{1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,1.5f,};
	[XmlElement("s70702_hs")]
	public String s00970702_hitSound = String.Empty;
	/// <summary>
	/// A third level table with &lt;int&gt; items and the same 5-per-slot default.
	/// </summary>
	[XmlArray("s70703_lv")]
	public int[] s00970703_unitLevel = new int[7]{0,5,10,15,20,25,30,};
	[XmlElement("s70801_sp")]
	public String s00970801_startParticle = String.Empty;
	[XmlElement("s70801_ap")]
	public String s00970801_activeParticle = String.Empty;
	[XmlElement("s70801_hp")]
	public String s00970801_hitParticle = String.Empty;
	/// <summary>
	/// The only table of group s70801, a damage percent rate at 0.2, stored under suffix dr.
	/// </summary>
	[XmlArray("s70801_dr"),XmlArrayItem("v", typeof(float))]
	public float[] s00970801_damagePercentRate = new float[7]{0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,0.2f,};
	[XmlElement("s70801_hs")]
	public String s00970801_hitSound = String.Empty;
	/// <summary>
	/// A keep sound under ks, separate from the hit sound above it.
	/// </summary>
	[XmlElement("s70801_ks")]
	public String s00970801_keepSound = String.Empty;
	/// <summary>
	/// The last field: a duration table of 10 for s70803. A field added after it is written last in
	/// a saved file.
	/// </summary>
	[XmlArray("s70803_et"),XmlArrayItem("v", typeof(float))]
	public float[] s00970803_effectTime = new float[7]{10f,10f,10f,10f,10f,10f,10f,};
}
