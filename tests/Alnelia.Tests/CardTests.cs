/*
 * Follows one card exchange request from an HR user to a headhunter through ExchangeCardBLL. The
 * request stays in the SMS list until its push status is set and shows up in the receiver's list.
 * Once accepted, it counts as exchanged in one direction only, and it leaves the HR contact list
 * when deleted. A second test stores a shared card and reads it back.
 */
using System.Linq;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class CardTests
    {
        private readonly ExchangeCardBLL bll = new ExchangeCardBLL();

        [Fact]
        public void ACardRequestIsListedForBothSidesAndAnsweredWithoutLosingItsPushStatus()
        {
            int hr = Data.NewUserInfo("人事", role: (int)UserRoleType.Hr);
            int headhunter = Data.NewUserInfo("猎头甲", "Jack");
            int id = bll.Add(new ExchangeCard { Originator = hr, Sendee = headhunter, Type = 1, Status = 0, ExpectPosition = "总监" });
            Assert.Contains(bll.GetSmsList(), c => c.ExchangeCardId == id);

            var card = bll.GetExchangeCardList(1, 10, headhunter, 1, 0).list.Single();
            Assert.Equal("人事", card.RealName);
            Assert.Equal("总监", card.ExpectPosition);
            card.PushStatus = 1;
            // The card from the list is written back whole. With PushStatus 1 it drops out of the
            // SMS list but is still not an accepted exchange.
            bll.Update(card);
            Assert.DoesNotContain(bll.GetSmsList(), c => c.ExchangeCardId == id);
            Assert.False(bll.IsChangeCard(headhunter, hr));

            // UpdateStatus must leave the PushStatus set above, which is why the SMS list still
            // omits the card. IsChangeCard holds only with the receiver as the first argument.
            bll.UpdateStatus(id, 1);
            Assert.True(bll.IsChangeCard(headhunter, hr));
            Assert.False(bll.IsChangeCard(hr, headhunter));
            Assert.DoesNotContain(bll.GetSmsList(), c => c.ExchangeCardId == id);
            var sent = bll.GetHrContactList(1, 10, hr, 1, 1);
            Assert.Equal(1, sent.rowcount);
            Assert.Equal("Jack", sent.list.Single().EnglishName);

            bll.Delete(id);
            Assert.Equal(0, bll.GetHrContactList(1, 10, hr, 1, 1).rowcount);
        }

        [Fact]
        public void AShareCardIsStoredAndRead()
        {
            var bll = new ShareCardBLL();
            int id = bll.Add(new ShareCard { Name = "名片", Avatar = "a.png", Position = "顾问", Company = "丁", Weixin = "wx", Phone = "1" });
            Assert.Equal("名片", bll.GetModel(id).Name);
            Assert.Equal("wx", bll.GetModel(id).Weixin);
            Assert.Equal("名片", bll.GetModel(bll.Add(new ShareCard { Name = "名片" })).Name);
        }
    }
}
