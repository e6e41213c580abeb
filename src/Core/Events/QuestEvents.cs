/*
 * Static quest-start and quest-completion signals that hand the quest id string to every
 * subscriber; each Send method raises its event only when at least one handler is attached.
 */
namespace Core.Events {
    public class QuestEvents {
        public static event QuestEvent QuestCompleted;

        public static void SendQuestCompletedEvent (string questId) {
            if (QuestCompleted != null) {
                QuestCompleted.Invoke (questId);
            }
        }

        public static event QuestEvent QuestStarted;

        public static void SendQuestStartedEvent (string questId) {
            if (QuestStarted != null) {
                QuestStarted.Invoke (questId);
            }
        }
        public delegate void QuestEvent (string questId);
    }
}
