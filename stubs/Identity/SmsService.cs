// Stand-in for an SMS gateway (the text-message service ApplicationUserManager.SmsService sends through; none can be had
// here): each message is written to the site's log (the server's standard error, data/logs/mono.log under run.sh), so the
// code Account/AddPhoneNumber sends can be read there.
using System;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    public class SmsService : IIdentityMessageService
    {
        public Task SendAsync(IdentityMessage message)
        {
            Console.Error.WriteLine("SMS to {0}: {1}", message.Destination, message.Body);
            return Task.FromResult(0);
        }
    }
}
