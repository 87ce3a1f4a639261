/*
 * Holds an integer audio status alongside participant and reserve identifier strings, with no
 * validation.
 */
namespace SelriLia.Service.Model
{
    public class PostMeetingStatus
    {
        public int audioStatus { get; set; }
        
        public string participantId { get; set; }
       
        public string reserveId { get; set; }
    }
}
