/*
 * Exercises the events domain: organizers that sort classifier types into captioned groups, the
 * weight and copy rules of EventDescription, reaction captions and DTOs, stage-change rules, and
 * conversions between raw event records, hardware descriptions and RawEventDto. The organizers are
 * built through one factory helper, so the same theories run against each of them. Several tests
 * pin down rules that callers rely on: zero ids read as null on RawEvent, stages only move
 * forward, and long additional descriptions are cut at a word.
 */
using System;
using System.Drawing;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class EventTests
    {
        private const string Other = "Прочие события (в т.ч. сбросы тревог всех типов)";

        /// <summary>
        /// Weight defaults to 1, which is enough for tests that only care about grouping.
        /// </summary>
        private static EventsClassifier Classifier(EventsClassifierTypes type, uint weight = 1)
        {
            return new EventsClassifier { ClassifierType = type, Weight = weight };
        }

        private static EventsClassifiersOrganizerBase Organizer(string name)
        {
            // Any name other than Default or Pair gives the Special organizer.
            switch (name)
            {
                case "Default": return new DefaultEventsClassifiersOrganizer();
                case "Pair": return new PairEventsClassifiersOrganizer();
                default: return new SpecialEventsClassifiersOrganizer();
            }
        }

        [Fact]
        public void OrganizerGroupsAListOfClassifiers()
        {
            var organizer = new PairEventsClassifiersOrganizer();
            var classifiers = new[]
            {
                Classifier(EventsClassifierTypes.Pojar), Classifier(EventsClassifierTypes.Trevoga),
                Classifier(EventsClassifierTypes.SbrosPojara), Classifier((EventsClassifierTypes)999)
            };

            // Pojar and SbrosPojara are expected to share one group, and the undefined value 999
            // goes to the catch-all group, so there are three groups and the first holds two
            // classifiers.
            var groups = organizer.Group(classifiers).ToList();

            Assert.Equal(new[] { "Пожары и сбросы", "Тревоги и сбросы", "Прочие" }, groups.Select(g => g.Key.Caption));
            Assert.Equal(2, groups[0].Count());
            // Each key must be one of the organizer's listed group objects, not a fresh one.
            Assert.All(groups, g => Assert.Contains(g.Key, organizer.EventClassifierGroups));
            // A null list is refused with ArgumentNullException rather than treated as empty.
            Assert.Throws<ArgumentNullException>(() => organizer.Group(null));
        }

        /// <summary>
        /// The cases include values cast from numbers outside the enum, 999 and -1, which must
        /// still land in a group. They also include pairs such as KorpusNormal and
        /// KorpusTamperObshij that share a group.
        /// </summary>
        [Theory]
        [InlineData("Default", (EventsClassifierTypes)999, "Без группировки")]
        [InlineData("Pair", EventsClassifierTypes.SbrosPojara, "Пожары и сбросы")]
        [InlineData("Pair", EventsClassifierTypes.SvjazSPultomVJ, "Потери/восстановления связи")]
        [InlineData("Pair", EventsClassifierTypes.KanalSostojanieBased, "Неисправности и сбросы")]
        [InlineData("Pair", EventsClassifierTypes.KorpusNormal, "Состояние прибора")]
        [InlineData("Pair", EventsClassifierTypes.KorpusTamperObshij, "Состояние прибора")]
        [InlineData("Pair", EventsClassifierTypes.InfoSbrosTrevogi, "Действия операторов")]
        [InlineData("Pair", EventsClassifierTypes.SbrosTrevogi, "Тревоги и сбросы")]
        [InlineData("Pair", EventsClassifierTypes.SnjatieSOhranyPKPoTrevoge, "Взятия/снятия")]
        [InlineData("Pair", EventsClassifierTypes.TehSbrosTrevogi, "Технологические тревоги и сбросы")]
        [InlineData("Pair", EventsClassifierTypes.InfoLicenseEnd, "Лицензирование")]
        [InlineData("Pair", EventsClassifierTypes.InfoPojarnoeVnimanie, "Пожарное внимание")]
        [InlineData("Pair", EventsClassifierTypes.OkonchaniyeRabot, "Регламентные работы")]
        [InlineData("Pair", EventsClassifierTypes.InfoCommon, "Прочие")]
        [InlineData("Pair", (EventsClassifierTypes)(-1), "Прочие")]
        [InlineData("Special", EventsClassifierTypes.Pojar, "Пожары, пожарные внимания")]
        [InlineData("Special", EventsClassifierTypes.SvjazSPultomNJ, "Потери связи")]
        [InlineData("Special", EventsClassifierTypes.SvjazSPultomVJ, Other)]
        [InlineData("Special", EventsClassifierTypes.Neispravnost, "Неисправности")]
        [InlineData("Special", EventsClassifierTypes.KanalSostojanieSlave, "Состояние прибора")]
        [InlineData("Special", EventsClassifierTypes.KorpusTamperRostra, Other)]
        [InlineData("Special", EventsClassifierTypes.TehTrevoga, "Технологические тревоги")]
        [InlineData("Special", EventsClassifierTypes.Pojarnoevnimanie, "Пожарное внимание")]
        [InlineData("Special", EventsClassifierTypes.NachaloRabot, "Регламентные работы")]
        [InlineData("Special", (EventsClassifierTypes)999, Other)]
        public void OrganizerPutsAClassifierTypeInItsGroup(string organizerName, EventsClassifierTypes type, string caption)
        {
            EventsClassifiersOrganizerBase organizer = Organizer(organizerName);

            EventsClassifiersGroup group = organizer.GetEventsClassifiersGroupBy((int)type);

            Assert.Equal(caption, group.Caption);
            // Assert.Same shows that the lookup and Group hand out the same group instance, so
            // groups can be compared by reference.
            Assert.Same(group, organizer.Group(new[] { Classifier(type) }).Single().Key);
        }

        [Theory]
        [InlineData("Default")]
        [InlineData("Pair")]
        [InlineData("Special")]
        public void EveryGroupAnOrganizerGivesIsListedInOrder(string organizerName)
        {
            EventsClassifiersOrganizerBase organizer = Organizer(organizerName);
            var listed = organizer.EventClassifierGroups.ToList();

            // Every defined enum value must map to a group that the organizer lists, so a lookup
            // never returns a group missing from EventClassifierGroups.
            foreach (EventsClassifierTypes type in Enum.GetValues(typeof(EventsClassifierTypes)))
            {
                Assert.Contains(organizer.GetEventsClassifiersGroupBy((int)type), listed);
            }
            // The listed groups must already be in ascending OrderIndex order.
            Assert.Equal(listed.Select(g => g.OrderIndex).OrderBy(i => i), listed.Select(g => g.OrderIndex));
        }

        [Fact]
        public void EventDescriptionWeightIsTheUnionOfItsClassifierWeights()
        {
            var description = new EventDescription();
            description.AddClassifier(Classifier(EventsClassifierTypes.Pojar, 1));
            description.AddClassifier(Classifier(EventsClassifierTypes.Trevoga, 4));
            // TotalWeight combines weights by bitwise OR: 1 | 4 | 4 gives 5, not the sum 9, so a
            // repeated weight adds nothing.
            description.AddClassifier(Classifier(EventsClassifierTypes.SbrosPojara, 4));
            Assert.Equal(5u, description.TotalWeight);

            description.AddClassifier(Classifier(EventsClassifierTypes.TehTrevoga, 2));
            // Adding weight 2 gives 5 | 2 = 7. The null classifier is ignored, which leaves four
            // classifiers even though two share weight 4.
            description.AddClassifier(null);

            Assert.Equal(7u, description.TotalWeight);
            Assert.Equal(4, description.Classifiers.Count());
        }

        [Fact]
        public void EventDescriptionKeepsItsOwnCopiesOfIconSoundAndColours()
        {
            var icon = new byte[] { 1, 2, 3 };
            var description = new EventDescription { Icon = icon, Sound = new byte[] { 9, 8 }, BackgroundColor = Color.Red };
            // Changing the caller's array after assignment must not reach the description, so the
            // Icon setter is expected to keep its own copy.
            icon[0] = 7;

            Assert.Equal(new byte[] { 1, 2, 3 }, description.Icon);
            Assert.Equal(new byte[] { 1, 2, 3 }, description.Icon);
            Assert.Equal(new byte[] { 9, 8 }, description.Sound);
            Assert.Equal(Color.Red.ToArgb(), description.BackgroundColor.ToArgb());
            // An unset foreground colour is default(Color), whose ARGB value is 0.
            Assert.Equal(0, description.DefaultForegroundColor.ToArgb());
        }

        [Theory]
        [InlineData(EventReactionActions.Marked, "Принято")]
        [InlineData(EventReactionActions.Commented, "Прокомментировано")]
        [InlineData(EventReactionActions.Quitated, "Квитировано")]
        [InlineData((EventReactionActions)3, null)]
        public void ReactionActionHasItsCaption(EventReactionActions action, string caption)
        {
            // A null caption marks the undefined value 3, for which GetReactionString is expected
            // to throw NotSupportedException instead of returning text.
            if (caption == null)
            {
                Assert.Throws<NotSupportedException>(() => action.GetReactionString());
            }
            else
            {
                Assert.Equal(caption, action.GetReactionString());
            }
        }

        [Fact]
        public void ReactionDtoIsTakenFromAStoredReactionAndCopied()
        {
            var reaction = new EventReaction
            {
                ReactionEventId = 42, ReactionComment = "Выехала группа", ReactionTime = new DateTime(2020, 5, 1, 10, 0, 0),
                ReactionAction = new EventReactionAction(EventReactionActions.Quitated, "Квитировать", true)
            };

            // The DTO is built from the reaction and then passed through the copy constructor, so
            // both constructors must carry every field.
            var copy = new RawEventReactionDto(new RawEventReactionDto(reaction));

            Assert.Equal(42, copy.EventId);
            // Fields that the reaction does not supply come out as 0 and the empty string, not
            // null.
            Assert.Equal(0, copy.UserId);
            Assert.Equal(string.Empty, copy.UserName);
            Assert.Equal("Выехала группа", copy.CommentText);
            Assert.Equal(EventReactionActions.Quitated, copy.ReactionType);
            Assert.True(copy.AlreadyRead);
            Assert.Equal(reaction.ReactionTime, copy.ReactionTime);
            // The (eventId, userId) constructor leaves AlreadyRead false.
            Assert.False(new RawEventReactionDto(42, 5).AlreadyRead);
            Assert.Throws<ArgumentNullException>(() => new RawEventReactionDto((EventReaction)null));
        }

        [Theory]
        [InlineData(EventStages.Came, EventStages.Viewed, true, EventStageChangeTypes.CameToSeen)]
        [InlineData(EventStages.Viewed, EventStages.Processed, true, EventStageChangeTypes.SeenToQuit)]
        [InlineData(EventStages.Came, EventStages.Processed, true, EventStageChangeTypes.SeenToQuit)]
        [InlineData(EventStages.Viewed, EventStages.Viewed, false, EventStageChangeTypes.CameToSeen)]
        [InlineData(EventStages.Processed, EventStages.Viewed, false, EventStageChangeTypes.CameToSeen)]
        [InlineData(EventStages.Viewed, EventStages.Came, false, EventStageChangeTypes.ToCame)]
        [InlineData(EventStages.Came, EventStages.Came, false, EventStageChangeTypes.ToCame)]
        public void StageChangeIsSavedOnlyWhenTheStageMovesForward(EventStages before, EventStages after, bool saved, EventStageChangeTypes type)
        {
            var change = new EventStageChangeDto(7, 3, before, after);

            // A change is saved only when the new stage is later. Came to Viewed and Viewed to
            // Processed are saved, and so is the jump from Came to Processed, which is typed
            // SeenToQuit. Equal or backward moves are not saved; their type is ToCame when the new
            // stage is Came, and CameToSeen otherwise.
            Assert.Equal(saved, EventStageChangeDto.CheckCameStages(before, after));
            Assert.Equal(saved, change.HaveToSave);
            Assert.Equal(type, change.StageChangeType);
        }

        [Fact]
        public void RawEventGivesItsDtoAndHardwareDescription()
        {
            var rawEvent = new RawEventIdentity
            {
                Ident = 100, DescriptionId = 5, Time = new DateTime(2021, 3, 4, 5, 6, 7), SourceTime = new DateTime(2021, 3, 4, 5, 6, 0),
                SourceObjectId = 11, HardwareSourceObjectId = 0, GuardObjectId = 33, WhoId = 0, UopId = 9,
                SourceObjectConfigurationStatus = EntityConfigurationStatuses.Repair, AdditionalDescription = "Обрыв шлейфа"
            };

            // GetEventDescriptions turns each raw record into an EventHardwareDescription, and the
            // stored description is then filled from it field by field.
            EventHardwareDescription hardware = new[] { rawEvent }.GetEventDescriptions().Single();
            var stored = new EventRawDescription
            {
                Id = hardware.Id, DescriptionId = hardware.DescriptionId, EventTime = hardware.EventTime, SourceTime = hardware.SourceTime,
                SourceObjectId = hardware.SourceObjectId, GuardObjectId = hardware.GuardObjectId, AdditionalDescription = hardware.AdditionalDescription,
                SourceObjectConfigurationStatus = hardware.SourceObjectConfigurationStatus, EventStage = EventStages.Viewed, EventCardContents = "<EventCard />"
            };
            var dto = new RawEventDto(stored, new EventDescription { Name = "Обрыв" });

            // Ident becomes the DTO Id, and the zero hardware source and who ids are expected to
            // read as 0 here.
            Assert.Equal(new long[] { 100, 5, 11, 0, 33, 0 }, new[] { dto.Id, hardware.DescriptionId, hardware.SourceObjectId,
                hardware.HardwareSourceObjectId, hardware.GuardObjectId, hardware.WhoId });
            Assert.Equal(rawEvent.Time, dto.EventTime);
            Assert.Equal(rawEvent.SourceTime, dto.SourceTime);
            Assert.Equal("Обрыв шлейфа", dto.AdditionalDescription);
            Assert.Equal(EntityConfigurationStatuses.Repair, dto.SourceObjectConfigurationStatus);
            Assert.Equal(EventStages.Viewed, dto.Stadium);
            Assert.Equal("<EventCard />", dto.EventCard);
            // With no advanced info given, GuardObjectAdvancedInfo is expected to be empty rather
            // than null.
            Assert.Empty(dto.GuardObjectAdvancedInfo);
            // The casts show that GetEventDescriptions also accepts a single RawEvent and an array
            // typed as RawEvent, and each still gives Id 100.
            Assert.Equal(100, ((RawEvent)rawEvent).GetEventDescriptions().Single().Id);
            Assert.Equal(100, new[] { (RawEvent)rawEvent }.GetEventDescriptions().Single().Id);
        }

        [Theory]
        [InlineData(EventStages.Came, EventStages.Viewed, EventStages.Viewed)]
        [InlineData(EventStages.Viewed, EventStages.Processed, EventStages.Processed)]
        [InlineData(EventStages.Viewed, EventStages.Came, EventStages.Viewed)]
        [InlineData(EventStages.Processed, EventStages.Viewed, EventStages.Processed)]
        public void RawEventDtoStageOnlyMovesForward(EventStages stored, EventStages set, EventStages expected)
        {
            var dto = new RawEventDto(new EventRawDescription { EventStage = stored }, new EventDescription());

            // Setting Stadium takes effect only when the new stage is later. Viewed set back to
            // Came stays Viewed, and Processed set to Viewed stays Processed.
            dto.Stadium = set;

            Assert.Equal(expected, dto.Stadium);
        }

        [Fact]
        public void RawEventReadsZeroIdsAsNoneAndPrefersTheHardwareSource()
        {
            // Zero stands for no object: each id property reads a stored 0 back as null, and
            // SourceId is null while neither source id is set.
            var rawEvent = new RawEvent { SourceObjectId = 0, HardwareSourceObjectId = 0, GuardObjectId = 0, WhoId = 0 };
            Assert.Null(rawEvent.SourceObjectId);
            Assert.Null(rawEvent.HardwareSourceObjectId);
            Assert.Null(rawEvent.GuardObjectId);
            Assert.Null(rawEvent.WhoId);
            Assert.Null(rawEvent.SourceId);

            // SourceId prefers the hardware source: it is 11 while only SourceObjectId is set, and
            // becomes 22 once HardwareSourceObjectId is set.
            rawEvent.SourceObjectId = 11;
            Assert.Equal(11, rawEvent.SourceId);
            rawEvent.HardwareSourceObjectId = 22;
            Assert.Equal(22, rawEvent.SourceId);
        }

        [Fact]
        public void RawEventAdditionalDescriptionIsCutAtAWord()
        {
            // words is 20 copies of "word " plus "more", 104 characters in all. The expected 99
            // characters are nineteen "word " and a final "word", so the cut falls at the last
            // space and drops that space and everything after it.
            string words = string.Concat(Enumerable.Repeat("word ", 20)) + "more";

            Assert.Equal(words.Substring(0, 99), new RawEvent { AdditionalDescription = words }.AdditionalDescription);
            // A 100-character text with no spaces is kept unchanged, and null becomes the empty
            // string.
            Assert.Equal(new string('x', 100), new RawEvent { AdditionalDescription = new string('x', 100) }.AdditionalDescription);
            Assert.Equal(string.Empty, new RawEvent { AdditionalDescription = null }.AdditionalDescription);
        }

        [Fact]
        public void CopyDescriptionsKeepsEachEventsOwnIdentity()
        {
            var source = new RawEventIdentityGuid
            {
                EventGuid = Guid.NewGuid(), DescriptionId = 5, Time = new DateTime(2022, 1, 2), Stadium = EventStages.Processed,
                SourceObjectConfigurationStatus = EntityConfigurationStatuses.Test, AdditionalDescription = "Тест"
            };
            var targetGuid = Guid.NewGuid();
            var target = new RawEventIdentityGuid { Ident = 8, EventGuid = targetGuid };

            // CopyDescriptions copies the description fields onto each target but leaves the
            // target's Ident and EventGuid alone; a null target list is expected not to throw.
            source.CopyDescriptions(new[] { target });
            source.CopyDescriptions(null);

            Assert.Equal(8, target.Ident);
            Assert.Equal(targetGuid, target.EventGuid);
            Assert.Equal(5, target.DescriptionId);
            Assert.Equal(source.Time, target.Time);
            Assert.Equal(EventStages.Processed, target.Stadium);
            Assert.Equal(EntityConfigurationStatuses.Test, target.SourceObjectConfigurationStatus);
            Assert.Equal("Тест", target.AdditionalDescription);
        }
    }
}
