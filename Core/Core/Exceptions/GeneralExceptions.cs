/*
 * Declares a family of exception types, each deriving straight from Exception and adding no fields
 * or properties, so they differ only in their type. A handler can pick out one failure kind by its
 * class. Because they are siblings rather than a hierarchy, a catch for one type lets all the
 * others pass through. Any detail about the failure travels only in the base Exception message.
 */
using System;

namespace Core.Exceptions
{
    public class ServiceDownTimeException: Exception
    {
        public ServiceDownTimeException ()
        {
        }

        /// <summary>
        /// The message is handed to the Exception base constructor and surfaces as Message. The
        /// parameterless constructors leave Message as the runtime's default text naming the
        /// exception type.
        /// </summary>
        public ServiceDownTimeException (string message) : base (message)
        {
        }
    }

    /// <summary>
    /// Only the message constructor is declared here, so unlike its neighbours this type cannot be
    /// created without passing a message argument.
    /// </summary>
    public class WebResponseFailedException : Exception
    {
        public WebResponseFailedException (string message) : base (message)
        {
        }
    }

    public class WebRequestFailedException : Exception
    {
        public WebRequestFailedException ()
        {
        }

        public WebRequestFailedException (string message) : base (message)
        {
        }
    }
    /// <summary>
    /// The Candidate-prefixed types from here on each stand for one candidate-side operation. These
    /// include registration, welcome content, country codes, roles, document upload, password
    /// reset, log-in, availability save, profile details, role delete, account details and
    /// dashboard data. Each follows the same two-constructor pattern with no extra state.
    /// </summary>
    public class CandidateRegistrationFailedException : Exception
    {
        public CandidateRegistrationFailedException ()
        {
        }

        public CandidateRegistrationFailedException (string message) : base (message)
        {
        }
    }
    public class CandidateWelcomeContentRequestFailedException : Exception
    {
        public CandidateWelcomeContentRequestFailedException ()
        {
        }

        public CandidateWelcomeContentRequestFailedException (string message) : base (message)
        {
        }
    }
    public class CandidateCountryCodesRequestFailedException : Exception
    {
        public CandidateCountryCodesRequestFailedException ()
        {
        }

        public CandidateCountryCodesRequestFailedException (string message) : base (message)
        {
        }
    }
    public class CandidateRolesRequestFailedException : Exception
    {
        public CandidateRolesRequestFailedException ()
        {
        }

        public CandidateRolesRequestFailedException (string message) : base (message)
        {
        }
    }
    public class CandidateUploadDocumentFailedException : Exception
    {
        public CandidateUploadDocumentFailedException ()
        {
        }

        public CandidateUploadDocumentFailedException (string message) : base (message)
        {
        }
    }


    public class CandidateForgotPasswordRequestFailedException : Exception
    {
        public CandidateForgotPasswordRequestFailedException ()
        {
        }

        public CandidateForgotPasswordRequestFailedException (string message) : base (message)
        {
        }
    }
    public class CandidateLogInRequestFailedException : Exception
    {
        public CandidateLogInRequestFailedException ()
        {
        }

        public CandidateLogInRequestFailedException (string message) : base (message)
        {
        }
    }
    public class CandidateAvailabilitySaveFailedException : Exception
    {
        public CandidateAvailabilitySaveFailedException ()
        {
        }

        public CandidateAvailabilitySaveFailedException (string message) : base (message)
        {
        }
    }
    public class CandidateProfileDetailsFectchException : Exception
    {
        public CandidateProfileDetailsFectchException ()
        {
        }

        public CandidateProfileDetailsFectchException (string message) : base (message)
        {
        }
    }
    public class CandidateRoleDeleteException : Exception
    {
        public CandidateRoleDeleteException ()
        {
        }

        public CandidateRoleDeleteException (string message) : base (message)
        {
        }
    }
    public class CandidateAccountDetailsException : Exception
    {
        public CandidateAccountDetailsException ()
        {
        }

        public CandidateAccountDetailsException (string message) : base (message)
        {
        }
    }

    public class CandidateDashboardDataFetchException : Exception
    {
        public CandidateDashboardDataFetchException ()
        {
        }

        public CandidateDashboardDataFetchException (string message) : base (message)
        {
        }
    }

    /// <summary>
    /// Unrelated to CandidateDashboardDataFetchException in the type hierarchy, so a catch written
    /// for the candidate dashboard does not receive client dashboard failures.
    /// </summary>
    public class ClientDashboardDataFetchException : Exception
    {
        public ClientDashboardDataFetchException()
        {
        }

        public ClientDashboardDataFetchException(string message) : base(message)
        {
        }
    }

    public class UpdateLanguageDetailsException: Exception
    {
        public UpdateLanguageDetailsException()
        {
        }

        public UpdateLanguageDetailsException(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// The remaining types cover client signup, e-mail existence checks, bank updates, job offer
    /// refuse or apply, and job applications. They keep the same shape: an empty constructor and a
    /// message constructor, with nothing else added.
    /// </summary>
    public class ClientSignupException : Exception
    {
        public ClientSignupException()
        {

        }

        public ClientSignupException(string message) : base(message)
        {

        }
    }

    public class CheckEmailExistException : Exception
    {
        public CheckEmailExistException()
        {
        }

        public CheckEmailExistException(string message) : base(message)
        {
        }
    }
    public class CheckBankUpdateException : Exception
    {
        public CheckBankUpdateException()
        {
        }

        public CheckBankUpdateException(string message) : base(message)
        {

        }
    }
    public class CheckJobOfferRefuseApplyException : Exception
    {
        public CheckJobOfferRefuseApplyException()
        {
        }

        public CheckJobOfferRefuseApplyException(string message) : base(message)
        {

        }
    }

    public class ApplyJobException : Exception
    {
        public ApplyJobException()
        {
        }

        public ApplyJobException(string message) : base(message)
        {

        }
    }
}
