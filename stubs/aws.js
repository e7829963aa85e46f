// Stand-in for AWS, for local runs and tests only: Secrets Manager's GetSecretValue and S3's
// PutObject, the two calls that the archiving function makes, served on 127.0.0.1.
// Usage: node stubs/aws.js <secrets.json> <folder> [port]
// Secrets are read from the JSON file {"<secret ARN>": "<value>"}; objects are written to
// <folder>/<bucket>/<key>. The first line printed is the endpoint for AWS_ENDPOINT_URL.
const fs = require('fs');
const http = require('http');
const path = require('path');

const [secretsFile, folder, port = 0] = process.argv.slice(2);

http.createServer((request, response) => {
  const chunks = [];
  request.on('data', (chunk) => chunks.push(chunk));
  request.on('end', () => {
    const body = Buffer.concat(chunks);
    if (request.headers['x-amz-target'] === 'secretsmanager.GetSecretValue') {
      const { SecretId } = JSON.parse(body);
      const secrets = JSON.parse(fs.readFileSync(secretsFile, 'utf8'));
      const found = SecretId in secrets;
      response.writeHead(found ? 200 : 400, { 'Content-Type': 'application/x-amz-json-1.1' });
      return response.end(JSON.stringify(found
        ? { ARN: SecretId, SecretString: secrets[SecretId] }
        : { __type: 'ResourceNotFoundException', message: `No secret ${SecretId}` }));
    }
    if (request.method === 'PUT') {
      const file = path.join(folder, decodeURIComponent(new URL(request.url, 'http://127.0.0.1').pathname));
      fs.mkdirSync(path.dirname(file), { recursive: true });
      fs.writeFileSync(file, body);
      response.writeHead(200);
      return response.end();
    }
    response.writeHead(400);
    response.end();
  });
}).listen(port, '127.0.0.1', function () {
  console.log(`http://127.0.0.1:${this.address().port}`);
});
