/*
 * The contract for opening a help topic by its numeric id.
 */
namespace Quest.Tuning.SQLSvr.Applications.Common.Services
{
    public interface IHelpService
    {
        void ShowSqlHelpTopic(int aTopicId);
    }
}
