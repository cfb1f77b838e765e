using System;
using System.IO;
using System.Text;
using Xunit;

namespace MPMileage.Tests
{
    public class HelpTests
    {
        [Fact]
        public void BuildLeavesHelpFileWithItsTopicsBesideTheProgram()
        {
            // CodeBase, not Location, which names the test runner's shadow copy.
            string exe = new Uri(typeof(ParameterModel).Assembly.CodeBase).LocalPath;
            string chm = Path.Combine(Path.GetDirectoryName(exe), "MPMileage.chm");
            // A .chm keeps its file names uncompressed in its directory chunk.
            string content = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(chm));
            foreach (string topic in new[] { "index.htm", "Setting_the_Road_Speeds.htm",
                "Setting_the_Driving_Costs.htm", "Setting_the_Database_Parameter.htm" })
            {
                Assert.Contains("/" + topic, content);
            }
            // The keyword index that Help opens, built from MPMileage.hhk.
            Assert.Contains("/$WWKeywordLinks/BTree", content);
        }
    }
}
