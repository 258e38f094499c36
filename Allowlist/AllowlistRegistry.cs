/*
 * Keeps one lazily built list of strings and answers whether a given string is in it. GetInstance
 * creates the single instance on its first call. The constructor runs a LicenseManager check, then
 * Startup.Initialize, and only then fills the list through BuildNames from 235
 * Loader.LoadEncryptedString calls. GetNames hands out that list and IsAllowed tests membership in
 * it, so both always see the same contents. Once the list is built, nothing in this class reloads
 * or replaces it.
 */
using Bootstrap.Runtime;
using Licensing;
using Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace Allowlist
{
  /// <summary>
  /// LicenseManager.Validate in the constructor reads this attribute to find the provider that
  /// decides whether construction may go on.
  /// </summary>
  [LicenseProvider(typeof (LicenseKeyProvider))]
  internal class AllowlistRegistry
  {
    /// <summary>
    /// Shared instance, null until the first GetInstance call finishes construction. If the
    /// constructor throws, it stays null and the next call tries again from the start.
    /// </summary>
    private static AllowlistRegistry instance;
    /// <summary>
    /// Assigned once in the constructor and never reassigned. GetNames returns this same object, so
    /// any change a caller makes through it shows up in IsAllowed.
    /// </summary>
    private readonly List<string> names;

    /// <summary>
    /// Private, so instances come only from GetInstance. The steps run in a fixed order: the
    /// license check first, so a refused check throws before any other work, then
    /// Startup.Initialize, then the list is built, so BuildNames always runs after both.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private AllowlistRegistry()
    {
      // Throws LicenseException when no valid license is granted for this type. That aborts
      // construction and leaves the static instance null.
      LicenseManager.Validate(typeof (AllowlistRegistry));
      // Kept ahead of BuildNames so every Loader call runs only after this call returns. The same
      // pair of calls, Validate then Initialize, also opens the DumpSettings constructor.
      Startup.Initialize();
      // The field is assigned only after every load has returned. An exception from any Loader
      // call therefore leaves the object unbuilt and unpublished.
      this.names = this.BuildNames();
    }

    /// <summary>
    /// Returns the stored list itself, not a copy. Adding, removing or clearing entries through the
    /// result changes what IsAllowed accepts for every later caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public List<string> GetNames()
    {
      return this.names;
    }

    /// <summary>
    /// The first call builds the instance, which runs the license check, Startup.Initialize and the
    /// 235 loads. Later calls return the stored instance without repeating that work. For example,
    /// with two calls in a row, the first finds instance null and constructs it, and the second
    /// finds it set and returns it directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public static AllowlistRegistry GetInstance()
    {
      if (AllowlistRegistry.instance == null)
        AllowlistRegistry.instance = new AllowlistRegistry();
      // Returns the same object on every call once construction has succeeded. A constructor
      // exception propagates out of GetInstance with instance still null.
      return AllowlistRegistry.instance;
    }

    /// <summary>
    /// Produces the list in a fixed order, with one Loader.LoadEncryptedString call per line. The
    /// integer arguments rise by 72 from 2896 to 19744, which gives (19744 − 2896) / 72 + 1 = 235
    /// entries. Order matters only to callers that index into the result of GetNames; IsAllowed
    /// ignores it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private List<string> BuildNames()
    {
      // Created without a preset capacity, so it grows as entries are added. Each entry is kept
      // exactly as returned, with no trimming, case folding or duplicate removal; a duplicate
      // entry does not change what IsAllowed answers.
      List<string> list = new List<string>();
      // Each call stands alone and no result feeds into another. An exception from any of them
      // stops the build before the list is returned.
      list.Add(Loader.LoadEncryptedString(2896));
      list.Add(Loader.LoadEncryptedString(2968));
      list.Add(Loader.LoadEncryptedString(3040));
      list.Add(Loader.LoadEncryptedString(3112));
      list.Add(Loader.LoadEncryptedString(3184));
      list.Add(Loader.LoadEncryptedString(3256));
      list.Add(Loader.LoadEncryptedString(3328));
      list.Add(Loader.LoadEncryptedString(3400));
      list.Add(Loader.LoadEncryptedString(3472));
      list.Add(Loader.LoadEncryptedString(3544));
      list.Add(Loader.LoadEncryptedString(3616));
      list.Add(Loader.LoadEncryptedString(3688));
      list.Add(Loader.LoadEncryptedString(3760));
      list.Add(Loader.LoadEncryptedString(3832));
      list.Add(Loader.LoadEncryptedString(3904));
      list.Add(Loader.LoadEncryptedString(3976));
      list.Add(Loader.LoadEncryptedString(4048));
      list.Add(Loader.LoadEncryptedString(4120));
      list.Add(Loader.LoadEncryptedString(4192));
      list.Add(Loader.LoadEncryptedString(4264));
      list.Add(Loader.LoadEncryptedString(4336));
      list.Add(Loader.LoadEncryptedString(4408));
      list.Add(Loader.LoadEncryptedString(4480));
      list.Add(Loader.LoadEncryptedString(4552));
      list.Add(Loader.LoadEncryptedString(4624));
      list.Add(Loader.LoadEncryptedString(4696));
      list.Add(Loader.LoadEncryptedString(4768));
      list.Add(Loader.LoadEncryptedString(4840));
      list.Add(Loader.LoadEncryptedString(4912));
      list.Add(Loader.LoadEncryptedString(4984));
      list.Add(Loader.LoadEncryptedString(5056));
      list.Add(Loader.LoadEncryptedString(5128));
      list.Add(Loader.LoadEncryptedString(5200));
      list.Add(Loader.LoadEncryptedString(5272));
      list.Add(Loader.LoadEncryptedString(5344));
      list.Add(Loader.LoadEncryptedString(5416));
      list.Add(Loader.LoadEncryptedString(5488));
      list.Add(Loader.LoadEncryptedString(5560));
      list.Add(Loader.LoadEncryptedString(5632));
      list.Add(Loader.LoadEncryptedString(5704));
      list.Add(Loader.LoadEncryptedString(5776));
      list.Add(Loader.LoadEncryptedString(5848));
      list.Add(Loader.LoadEncryptedString(5920));
      list.Add(Loader.LoadEncryptedString(5992));
      list.Add(Loader.LoadEncryptedString(6064));
      list.Add(Loader.LoadEncryptedString(6136));
      list.Add(Loader.LoadEncryptedString(6208));
      list.Add(Loader.LoadEncryptedString(6280));
      list.Add(Loader.LoadEncryptedString(6352));
      list.Add(Loader.LoadEncryptedString(6424));
      list.Add(Loader.LoadEncryptedString(6496));
      list.Add(Loader.LoadEncryptedString(6568));
      list.Add(Loader.LoadEncryptedString(6640));
      list.Add(Loader.LoadEncryptedString(6712));
      list.Add(Loader.LoadEncryptedString(6784));
      list.Add(Loader.LoadEncryptedString(6856));
      list.Add(Loader.LoadEncryptedString(6928));
      list.Add(Loader.LoadEncryptedString(7000));
      list.Add(Loader.LoadEncryptedString(7072));
      list.Add(Loader.LoadEncryptedString(7144));
      list.Add(Loader.LoadEncryptedString(7216));
      list.Add(Loader.LoadEncryptedString(7288));
      list.Add(Loader.LoadEncryptedString(7360));
      list.Add(Loader.LoadEncryptedString(7432));
      list.Add(Loader.LoadEncryptedString(7504));
      list.Add(Loader.LoadEncryptedString(7576));
      list.Add(Loader.LoadEncryptedString(7648));
      list.Add(Loader.LoadEncryptedString(7720));
      list.Add(Loader.LoadEncryptedString(7792));
      list.Add(Loader.LoadEncryptedString(7864));
      list.Add(Loader.LoadEncryptedString(7936));
      list.Add(Loader.LoadEncryptedString(8008));
      list.Add(Loader.LoadEncryptedString(8080));
      list.Add(Loader.LoadEncryptedString(8152));
      list.Add(Loader.LoadEncryptedString(8224));
      list.Add(Loader.LoadEncryptedString(8296));
      list.Add(Loader.LoadEncryptedString(8368));
      list.Add(Loader.LoadEncryptedString(8440));
      list.Add(Loader.LoadEncryptedString(8512));
      list.Add(Loader.LoadEncryptedString(8584));
      list.Add(Loader.LoadEncryptedString(8656));
      list.Add(Loader.LoadEncryptedString(8728));
      list.Add(Loader.LoadEncryptedString(8800));
      list.Add(Loader.LoadEncryptedString(8872));
      list.Add(Loader.LoadEncryptedString(8944));
      list.Add(Loader.LoadEncryptedString(9016));
      list.Add(Loader.LoadEncryptedString(9088));
      list.Add(Loader.LoadEncryptedString(9160));
      list.Add(Loader.LoadEncryptedString(9232));
      list.Add(Loader.LoadEncryptedString(9304));
      list.Add(Loader.LoadEncryptedString(9376));
      list.Add(Loader.LoadEncryptedString(9448));
      list.Add(Loader.LoadEncryptedString(9520));
      list.Add(Loader.LoadEncryptedString(9592));
      list.Add(Loader.LoadEncryptedString(9664));
      list.Add(Loader.LoadEncryptedString(9736));
      list.Add(Loader.LoadEncryptedString(9808));
      list.Add(Loader.LoadEncryptedString(9880));
      list.Add(Loader.LoadEncryptedString(9952));
      list.Add(Loader.LoadEncryptedString(10024));
      list.Add(Loader.LoadEncryptedString(10096));
      list.Add(Loader.LoadEncryptedString(10168));
      list.Add(Loader.LoadEncryptedString(10240));
      list.Add(Loader.LoadEncryptedString(10312));
      list.Add(Loader.LoadEncryptedString(10384));
      list.Add(Loader.LoadEncryptedString(10456));
      list.Add(Loader.LoadEncryptedString(10528));
      list.Add(Loader.LoadEncryptedString(10600));
      list.Add(Loader.LoadEncryptedString(10672));
      list.Add(Loader.LoadEncryptedString(10744));
      list.Add(Loader.LoadEncryptedString(10816));
      list.Add(Loader.LoadEncryptedString(10888));
      list.Add(Loader.LoadEncryptedString(10960));
      list.Add(Loader.LoadEncryptedString(11032));
      list.Add(Loader.LoadEncryptedString(11104));
      list.Add(Loader.LoadEncryptedString(11176));
      list.Add(Loader.LoadEncryptedString(11248));
      list.Add(Loader.LoadEncryptedString(11320));
      list.Add(Loader.LoadEncryptedString(11392));
      list.Add(Loader.LoadEncryptedString(11464));
      list.Add(Loader.LoadEncryptedString(11536));
      list.Add(Loader.LoadEncryptedString(11608));
      list.Add(Loader.LoadEncryptedString(11680));
      list.Add(Loader.LoadEncryptedString(11752));
      list.Add(Loader.LoadEncryptedString(11824));
      list.Add(Loader.LoadEncryptedString(11896));
      list.Add(Loader.LoadEncryptedString(11968));
      list.Add(Loader.LoadEncryptedString(12040));
      list.Add(Loader.LoadEncryptedString(12112));
      list.Add(Loader.LoadEncryptedString(12184));
      list.Add(Loader.LoadEncryptedString(12256));
      list.Add(Loader.LoadEncryptedString(12328));
      list.Add(Loader.LoadEncryptedString(12400));
      list.Add(Loader.LoadEncryptedString(12472));
      list.Add(Loader.LoadEncryptedString(12544));
      list.Add(Loader.LoadEncryptedString(12616));
      list.Add(Loader.LoadEncryptedString(12688));
      list.Add(Loader.LoadEncryptedString(12760));
      list.Add(Loader.LoadEncryptedString(12832));
      list.Add(Loader.LoadEncryptedString(12904));
      list.Add(Loader.LoadEncryptedString(12976));
      list.Add(Loader.LoadEncryptedString(13048));
      list.Add(Loader.LoadEncryptedString(13120));
      list.Add(Loader.LoadEncryptedString(13192));
      list.Add(Loader.LoadEncryptedString(13264));
      list.Add(Loader.LoadEncryptedString(13336));
      list.Add(Loader.LoadEncryptedString(13408));
      list.Add(Loader.LoadEncryptedString(13480));
      list.Add(Loader.LoadEncryptedString(13552));
      list.Add(Loader.LoadEncryptedString(13624));
      list.Add(Loader.LoadEncryptedString(13696));
      list.Add(Loader.LoadEncryptedString(13768));
      list.Add(Loader.LoadEncryptedString(13840));
      list.Add(Loader.LoadEncryptedString(13912));
      list.Add(Loader.LoadEncryptedString(13984));
      list.Add(Loader.LoadEncryptedString(14056));
      list.Add(Loader.LoadEncryptedString(14128));
      list.Add(Loader.LoadEncryptedString(14200));
      list.Add(Loader.LoadEncryptedString(14272));
      list.Add(Loader.LoadEncryptedString(14344));
      list.Add(Loader.LoadEncryptedString(14416));
      list.Add(Loader.LoadEncryptedString(14488));
      list.Add(Loader.LoadEncryptedString(14560));
      list.Add(Loader.LoadEncryptedString(14632));
      list.Add(Loader.LoadEncryptedString(14704));
      list.Add(Loader.LoadEncryptedString(14776));
      list.Add(Loader.LoadEncryptedString(14848));
      list.Add(Loader.LoadEncryptedString(14920));
      list.Add(Loader.LoadEncryptedString(14992));
      list.Add(Loader.LoadEncryptedString(15064));
      list.Add(Loader.LoadEncryptedString(15136));
      list.Add(Loader.LoadEncryptedString(15208));
      list.Add(Loader.LoadEncryptedString(15280));
      list.Add(Loader.LoadEncryptedString(15352));
      list.Add(Loader.LoadEncryptedString(15424));
      list.Add(Loader.LoadEncryptedString(15496));
      list.Add(Loader.LoadEncryptedString(15568));
      list.Add(Loader.LoadEncryptedString(15640));
      list.Add(Loader.LoadEncryptedString(15712));
      list.Add(Loader.LoadEncryptedString(15784));
      list.Add(Loader.LoadEncryptedString(15856));
      list.Add(Loader.LoadEncryptedString(15928));
      list.Add(Loader.LoadEncryptedString(16000));
      list.Add(Loader.LoadEncryptedString(16072));
      list.Add(Loader.LoadEncryptedString(16144));
      list.Add(Loader.LoadEncryptedString(16216));
      list.Add(Loader.LoadEncryptedString(16288));
      list.Add(Loader.LoadEncryptedString(16360));
      list.Add(Loader.LoadEncryptedString(16432));
      list.Add(Loader.LoadEncryptedString(16504));
      list.Add(Loader.LoadEncryptedString(16576));
      list.Add(Loader.LoadEncryptedString(16648));
      list.Add(Loader.LoadEncryptedString(16720));
      list.Add(Loader.LoadEncryptedString(16792));
      list.Add(Loader.LoadEncryptedString(16864));
      list.Add(Loader.LoadEncryptedString(16936));
      list.Add(Loader.LoadEncryptedString(17008));
      list.Add(Loader.LoadEncryptedString(17080));
      list.Add(Loader.LoadEncryptedString(17152));
      list.Add(Loader.LoadEncryptedString(17224));
      list.Add(Loader.LoadEncryptedString(17296));
      list.Add(Loader.LoadEncryptedString(17368));
      list.Add(Loader.LoadEncryptedString(17440));
      list.Add(Loader.LoadEncryptedString(17512));
      list.Add(Loader.LoadEncryptedString(17584));
      list.Add(Loader.LoadEncryptedString(17656));
      list.Add(Loader.LoadEncryptedString(17728));
      list.Add(Loader.LoadEncryptedString(17800));
      list.Add(Loader.LoadEncryptedString(17872));
      list.Add(Loader.LoadEncryptedString(17944));
      list.Add(Loader.LoadEncryptedString(18016));
      list.Add(Loader.LoadEncryptedString(18088));
      list.Add(Loader.LoadEncryptedString(18160));
      list.Add(Loader.LoadEncryptedString(18232));
      list.Add(Loader.LoadEncryptedString(18304));
      list.Add(Loader.LoadEncryptedString(18376));
      list.Add(Loader.LoadEncryptedString(18448));
      list.Add(Loader.LoadEncryptedString(18520));
      list.Add(Loader.LoadEncryptedString(18592));
      list.Add(Loader.LoadEncryptedString(18664));
      list.Add(Loader.LoadEncryptedString(18736));
      list.Add(Loader.LoadEncryptedString(18808));
      list.Add(Loader.LoadEncryptedString(18880));
      list.Add(Loader.LoadEncryptedString(18952));
      list.Add(Loader.LoadEncryptedString(19024));
      list.Add(Loader.LoadEncryptedString(19096));
      list.Add(Loader.LoadEncryptedString(19168));
      list.Add(Loader.LoadEncryptedString(19240));
      list.Add(Loader.LoadEncryptedString(19312));
      list.Add(Loader.LoadEncryptedString(19384));
      list.Add(Loader.LoadEncryptedString(19456));
      list.Add(Loader.LoadEncryptedString(19528));
      list.Add(Loader.LoadEncryptedString(19600));
      list.Add(Loader.LoadEncryptedString(19672));
      list.Add(Loader.LoadEncryptedString(19744));
      // Handed back to the constructor, which stores it. No other member calls BuildNames, so the
      // list is built once per instance.
      return list;
    }

    /// <summary>
    /// Answers whether name equals any stored entry. List.Contains uses the default string
    /// comparer, so the test is ordinal and case-sensitive: if an entry reads "Abc",
    /// IsAllowed("abc") is false. The check is a linear scan over the 235 entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool IsAllowed(string name)
    {
      // A null name does not throw; it returns true only if some entry is itself null. An empty
      // string matches only an empty entry.
      return this.names.Contains(name);
    }
  }
}
