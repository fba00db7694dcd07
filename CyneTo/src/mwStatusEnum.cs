using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    /// <summary>
    /// No values are assigned, so each member's number is its position, starting from 0. The
    /// trailing comments record those numbers. Inserting or reordering a member shifts every code
    /// after it, and device status codes would then map to the wrong names. New entries can only go
    /// at the end.
    /// </summary>
    public enum mwStatusEnum
    {
        /// <summary>
        /// 0 is also default(mwStatusEnum), so an unset field of this type reads as success.
        /// </summary>
        MW_STATUS_SUCCESS,          /**< 0 No error */
        MW_STATUS_PENDING,          /**< 1 Request is accepted, operation is pending */
        MW_STATUS_TIMEOUT,          /**< 2 Timeout */
        MW_STATUS_INTERRUPTED,      /**< 3 Request is interrupted */
        MW_STATUS_TRY_AGAIN,        /**< 4 Operation should be try again later */
        MW_STATUS_NOT_IMPLEMENTED,  /**< 5 Not implemented */
        MW_STATUS_UNKNOWN_ERROR,    /**< 6 Unknown error */
        MW_STATUS_INVALID_ARG,      /**< 7 Argument is invalid */
        MW_STATUS_NO_MEMORY,        /**< 8 No memory */
        MW_STATUS_UNSUPPORTED,      /**< 9 Feature is not supported */
        MW_STATUS_FILE_BUSY,        /**< 10 File is busy */
        MW_STATUS_DEVICE_BUSY,      /**< 11 Device is busy */
        MW_STATUS_DEVICE_LOST,      /**< 12 Device is not connected or removed.*/
        MW_STATUS_IO_FAILED,        /**< 13 I/O failed */
        MW_STATUS_READ_FAILED,      /**< 14 Read failed or file/device reaches end unexpectedly */
        MW_STATUS_WRITE_FAILED,     /**< 15 Write failed */
        MW_STATUS_NOT_EXIST,        /**< 16 The specified file or device doesn’t exist */
        MW_STATUS_TOO_MANY,         /**< 17 Too many items in a collection */
        MW_STATUS_TOO_LARGE,        /**< 18 Integer too large to fit in any type */
        MW_STATUS_OVERFLOW,         /**< 19 Numerical result out of range */
        MW_STATUS_UNDERFLOW,        /**< 20 Numerical result out of range */
        MW_STATUS_FORMAT_ERROR,     /**< 21 Input doesn't match a pre-defined format */
        MW_STATUS_FILE_EXISTS,      /**< 22 File already exists */
        MW_STATUS_FILE_TYPE_ERROR,  /**< 23 wrong file type or file corrupted */
        MW_STATUS_DEVICE_TYPE_ERROR,/**< 24 No such device */
        MW_STATUS_IS_DIRECTORY,     /**< 25 Is a directory */
        MW_STATUS_READ_ONLY,        /**< 26 Read only or permission denied */
        MW_STATUS_RANGE_ERROR,      /**< 27 Parameter is out of range */
        MW_STATUS_BROKEN_PIPE,      /**< 28 Broken pipe */
        MW_STATUS_NO_SPACE,         /**< 29 No space left */
        MW_STATUS_NOT_DIRECTORY,    /**< 30 Not a directory */
        MW_STATUS_NOT_PERMITTED,    /**< 31 Operation is not permitted */
        MW_STATUS_BAD_ADDRESS,      /**< 32 Bad address */
        MW_STATUS_SEEK_ERROR,       /**< 33 Seek error */
        MW_STATUS_CROSS_DEVICE_LINK,/**< 34 Cross-device link */
        MW_STATUS_NOT_INITIALIED,   /**< 35 Not initialized */
        MW_STATUS_AUTH_FAILED,      /**< 36 Authentication failed */
        MW_STATUS_NOT_LOGGED_IN,    /**< 37 Operation is not permitted because user is not logged in */
        MW_STATUS_WRONG_STATE,      /**< 38 Operation is not permitted because the state is wrong */
        MW_STATUS_MISMATCH,         /**< 39 The arguments don’t match */
        MW_STATUS_VERIFY_FAILED,    /**< 40 The file or data can’t pass verification */
        MW_STATUS_CONSTRAINT_VIOLATION, /**< 41 Constraint violation */
        MW_STATUS_CANCELED,         /**< 42 The operation is canceled */
        MW_STATUS_IN_PROGRESS,      /**< 43 Operation is in progress */
        MW_STATUS_CONN_REFUSED,     /**< 44 Connection is refused */
        MW_STATUS_CONN_RESET,       /**< 45 Connection is reset */
        MW_STATUS_ADDR_IN_USE,      /**< 46 Address is in use */
        MW_STATUS_NO_RESPONSE,      /**< 47 No remote response */
        MW_STATUS_INFO_CHANGED,     /**< 48 The information is changed */
        MW_STATUS_INVALID_DATA,     /**< 49 Input is invalid */
        MW_STATUS_NEED_MORE_DATA,   /**< 50 More data are required to continue */
        MW_STATUS_NO_BUFFER,        /**< 51 No buffer available */
        MW_STATUS_BUFFER_TOO_SMALL, /**< 52 The buffer is too small */
        MW_STATUS_BUFFER_IS_EMPTY,  /**< 53 The buffer is empty */
        MW_STATUS_BUFFER_IS_FULL,   /**< 54 The buffer is full */
        /// <summary>
        /// Not one of the MW_ codes. It takes the next free number, 55, after the last device
        /// status. Any member added ahead of it would change that number.
        /// </summary>
        progError,                  /**< 55 Program error */
    }
}
