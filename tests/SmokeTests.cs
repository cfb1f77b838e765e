using Xunit;

namespace MPMileage.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void TimeConvertsFromDays()
        {
            ParameterModel pm = new ParameterModel();
            pm.TimeUnits = TimeUnitsEnum.Hours;
            Assert.Equal(12.0, pm.ConvertTime(0.5));
        }
    }
}
