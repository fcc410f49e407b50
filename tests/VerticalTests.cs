/*
 * Covers vertical maintenance through BLVertical and the vertical readers on Translation, starting
 * from one default vertical named General. An insert or update with IsDefault set leaves only one
 * default. An update keeps the columns the object does not carry. Deleting an unknown ID gives
 * false at both layers.
 */
using System.Linq;
using LORLARIA.TranslationLayer.Business;
using Xunit;

namespace LORLARIA.TranslationLayer.Tests
{
    public class VerticalTests : DatabaseTest
    {
        [Fact]
        public void VerticalsAreInsertedListedUpdatedAndDeleted()
        {
            BLVertical retail = new BLVertical { Description = "Retail" };
            long id = new BLVertical().Insert(retail).Single().ID;
            Assert.True(id > DefaultVerticalId);
            Assert.Equal(new[] { "General", "Retail" }, new BLVertical().bindData().Select(a => a.Description));

            retail.Description = "Retail shops";
            new BLVertical().Update(retail);
            // bindData matches the updated description while ignoring case.
            Assert.Equal(id, new BLVertical().bindData("SHOPS").Single().ID);
            Assert.Equal(DefaultVerticalId, new BLVertical().GetDefaultVertical().ID);

            Assert.True(new BLVertical().Delete(id));
            Assert.Equal("General", new BLVertical().bindData().Single().Description);
        }

        [Fact]
        public void BindDataFiltersByItsArgument()
        {
            new BLVertical().Insert(new BLVertical { Description = "Retail" });
            BLVertical caller = new BLVertical { Description = "General" };
            // The filter comes from the argument, not from the caller's own Description of
            // General.
            Assert.Equal("Retail", caller.bindData("ret").Single().Description);
        }

        [Fact]
        public void InsertAndUpdateKeepOneDefault()
        {
            long id = new BLVertical().Insert(new BLVertical { Description = "Retail", IsDefault = true }).Single().ID;
            Assert.Equal(id, new BLVertical().GetDefaultVertical().ID);
            // Translation's GetDefaultVertical returns the description, not the ID.
            Assert.Equal("Retail", new Translation().GetDefaultVertical());

            // Making General default again clears Retail's mark.
            new BLVertical().Update(new BLVertical { ID = DefaultVerticalId, Description = "General", IsDefault = true });
            Assert.Equal(new[] { DefaultVerticalId }, new BLVertical().bindData().Where(a => a.IsDefault == true).Select(a => a.ID));
        }

        [Fact]
        public void InsertAndUpdateWorkWhenNoVerticalIsDefaultAndKeepOtherColumns()
        {
            // BLVertical does not carry REMOVE or CREATEDUSER, and the read-back after two updates
            // with no default shows both kept.
            Scalar("UPDATE Verticals SET REMOVE = 1, CREATEDUSER = 4");
            new BLVertical().Update(new BLVertical { ID = DefaultVerticalId, Description = "General", IsDefault = false });
            new BLVertical().Update(new BLVertical { ID = DefaultVerticalId, Description = "Main", IsDefault = false });
            Assert.Equal("Main|True|4", string.Join("|", new[] { "Description", "REMOVE", "CREATEDUSER" }.Select(column => Scalar("SELECT " + column + " FROM Verticals"))));

            long id = new BLVertical().Insert(new BLVertical { Description = "Retail", IsDefault = true }).Single().ID;
            Assert.Equal(id, new BLVertical().GetDefaultVertical().ID);
        }

        [Fact]
        public void DeleteOfAnUnknownVerticalGivesFalse()
        {
            Assert.False(new BLVertical().Delete(99));
            Assert.False(new DataLayer.DLVertical().DeleteData(99));
            Assert.Single(new BLVertical().bindData());
        }

        [Fact]
        public void TranslationGivesTheVerticals()
        {
            new BLVertical().Insert(new BLVertical { Description = "Retail" });
            // The static GetVerticalId gives the default vertical's ID.
            Assert.Equal(DefaultVerticalId, Translation.GetVerticalId());
            Assert.Equal("General", new Translation().GetDefaultVertical());
            Assert.Equal(new[] { "General", "Retail" }, new Translation().GetVertical().Select(a => a.Description));
        }
    }
}
