/*
 * Checks that account records loaded from a folder form a tree linked by their Parent codes, and
 * that checking a node spreads down to its children and opens its parent. The second half reads
 * csAsanGroupReadLoad.lstPersons, which the test expects GetAllPerson to have filled, so the two
 * calls must run in this order.
 */
using System.Linq;
using SendMessageProject.Classes;
using Xunit;

namespace SendMessageProject.Tests
{
    public class AsanGroupTests
    {
        [Fact]
        public void AccountsFormAThreeLevelTreeWhoseBranchesAreCheckedTogether()
        {
            using (var data = new AccountingData().With("Persons",
                "<Code>101</Code><Name>مشتریان</Name><Parent>1</Parent>",
                "<Code>101005</Code><Name>تهران</Name><Parent>101</Parent>",
                "<Code>101005001</Code><Name>مریم</Name><Parent>101005</Parent>",
                "<Code>101006</Code><Name>کرج</Name><Parent>101</Parent>",
                "<Code>102</Code><Name>فروشندگان</Name><Parent>2</Parent>"))
            {
                var tree = csAsanGroupReadLoad.GetAllPerson(data.Path + "\\").ToList();
                // Only 101 and 102 are roots, because their parents 1 and 2 have no record of
                // their own.
                Assert.Equal(new long[] { 101, 102 }, tree.Select(t => t.Code));
                Assert.Equal(101005001, tree[0].subGroup[0].subGroup.Single().Code);

                // Checking a level-1 branch checks its children and opens its parent, not its siblings.
                csAsanGroupReadLoad.ischeck(101005, true, 2);
                var root = csAsanGroupReadLoad.lstPersons[0];
                Assert.True(root.subGroup[0].subGroup[0].ischecked);
                Assert.True(root.ExpanderOpen);
                Assert.False(root.subGroup[1].ischecked);

                // Checking a root checks everything under it.
                csAsanGroupReadLoad.ischeck(101, true, 1);
                Assert.True(root.ischecked && root.subGroup.All(s => s.ischecked));
                Assert.False(csAsanGroupReadLoad.lstPersons[1].ischecked);
            }
        }
    }
}
