using System;
using System.IO;
using Xunit;

namespace ListLeaker.Tests
{
    public class MailJobTests
    {
        [Fact]
        public void ListLeakerSendsEachChunkInBccAtItsOwnTime()
        {
            AddIn.Reset();
            var csv = AddIn.Csv("Email,Name", "a@example.org,A", "b@example.org,B", ",Nobody", "c@example.org,C", "d@example.org,D", "e@example.org,E");

            Assert.Equal("3 message(s) were scheduled for 5 recipient(s)",
                FrmChunkScheduling.Schedule(AddIn.Data("template.msg"), csv, 2, new DateTime(2027, 1, 4, 9, 0, 0), 30));

            var sent = AddIn.Sent();
            Assert.Equal(3, sent.Count);
            Assert.Contains("BCC: a@example.org;b@example.org\nSubject: Spring sale\nDeferredDeliveryTime: 2027-01-04 09:00", sent[0]);
            Assert.Contains("BCC: c@example.org;d@example.org\nSubject: Spring sale\nDeferredDeliveryTime: 2027-01-04 09:30", sent[1]);
            Assert.Contains("BCC: e@example.org\nSubject: Spring sale\nDeferredDeliveryTime: 2027-01-04 10:00", sent[2]);
            Assert.Contains("Twenty percent off", sent[2]);
        }

        [Fact]
        public void BouncesRemovesTheRowsOfTheAddressesThatAFailureReportNames()
        {
            AddIn.Reset("bounce.msg", "reply.msg");
            var csv = AddIn.Csv("Email,Name", "Ann@Example.org,Ann", "bob@example.org,Bob", "carol@example.org,Carol", "owner@example.com,Owner");

            Assert.Equal("2 email(s) were removed from " + Path.GetFileName(csv), FrmBounces.RemoveBounces(csv));
            Assert.Equal(new[] { "Email,Name", "carol@example.org,Carol", "owner@example.com,Owner" }, File.ReadAllLines(csv));
        }

        [Fact]
        public void BouncesWithoutAFailureReportLeavesTheListAlone()
        {
            AddIn.Reset("reply.msg");
            var csv = AddIn.Csv("Email", "carol@example.org");

            Assert.Equal("No bounced emails were found!", FrmBounces.RemoveBounces(csv));
            Assert.Equal(new[] { "Email", "carol@example.org" }, File.ReadAllLines(csv));
        }

        [Fact]
        public void FollowupGoesOnceInBccToThoseWhoHaveNotReplied()
        {
            AddIn.Reset("reply.msg");
            var csv = AddIn.Csv("Email", "ann@example.org", "CAROL@example.org", "dan@example.org");

            Assert.Equal("Follow-up was sent to 2 recipient(s)", Followup.SendFollowup(AddIn.Data("template.msg"), csv));
            Assert.Contains("BCC: ann@example.org;dan@example.org\nSubject: Spring sale", Assert.Single(AddIn.Sent()));
        }

        [Fact]
        public void FollowupSendsNothingWhenEveryoneHasReplied()
        {
            AddIn.Reset("reply.msg");

            Assert.Equal("Everyone on the list has replied!", Followup.SendFollowup(AddIn.Data("template.msg"), AddIn.Csv("Email", "carol@example.org")));
            Assert.Empty(AddIn.Sent());
        }

        [Fact]
        public void EmailTextingMailsTheDigitsOfEachNumberAtTheGateway()
        {
            AddIn.Reset();
            var csv = AddIn.Csv("Phone,Name", "(555) 123-4567,Ann", "555.987.6543,Bob", "n/a,Carol");

            Assert.Equal("2 text(s) were sent", FrmSMTPTexting.SendTexts(csv, "vtext.com", "Sale ends Friday"));
            var sent = AddIn.Sent();
            Assert.Equal(2, sent.Count);
            Assert.StartsWith("To: 5551234567@vtext.com\n", sent[0]);
            Assert.StartsWith("To: 5559876543@vtext.com\n", sent[1]);
            Assert.EndsWith("\n\nSale ends Friday", sent[1]);
        }
    }
}
